/*
 * Shows a feature-activation message that closes itself after a five-second countdown. The
 * remaining seconds are shown on the close button.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Threading;
using BuyNow.Properties;

namespace BelsaTra.License.BuyNow
{
    /// <summary>
    /// Interaction logic for FeatureActivationDlg.xaml
    /// </summary>
    public partial class FeatureActivationDlg : Window
    {
        /// <summary>
        /// Seconds left; decremented once per tick and formatted into the button caption.
        /// </summary>
        int autoCloseCounter = 5;

        public FeatureActivationDlg()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateCloseButton();
            // A new one-second timer starts on each Loaded event. It stops only when the count
            // reaches zero, so the button shows 5, 4, 3, 2, 1, 0 and the window then closes.
            DispatcherTimer timer = new DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 1);
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
        }

        void timer_Tick(object sender, EventArgs e)
        {
            autoCloseCounter--;
            UpdateCloseButton();
            if(autoCloseCounter == 0)
            {
                DispatcherTimer t = sender as DispatcherTimer;
                t.Stop();
                this.Close();
            }
        }

        private void UpdateCloseButton()
        {
            this.btnClose.Content = string.Format(global::BuyNow.Properties.Resources.FeatureActivationDlg_CloseButton, autoCloseCounter);
        }

    }
}

/*
 * Confirmation window for switching from one TormeraView to another, either to try a view or to
 * reset it. The constructor only stores the reason and both views. The Loaded handler chooses the
 * message and button caption from resources by reason and formats the message with both view
 * names. Confirming sets DialogResult to true, which makes ShowDialog return true to the caller.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace BelsaTra.License.BuyNow
{
    public partial class ChangeViewConfirmationDlg : Window
    {
        public enum ChangeViewReason
        {
            Try,
            Reset
        }

        private TormeraView oldView;
        private TormeraView newView;
        private ChangeViewReason reason;

        public ChangeViewConfirmationDlg(ChangeViewReason reason, TormeraView oldView, TormeraView newView)
        {
            InitializeComponent();

            this.oldView = oldView;
            this.newView = newView;
            this.reason = reason;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // These empty defaults remain only if reason holds a value outside the two enum
            // members.
            String message = "";
            String buttonText = "";
            switch (reason)
            {
                case ChangeViewReason.Try:
                    message = global::BuyNow.Properties.Resources.ChangeViewConfirmation_testDrive_lbl;
                    buttonText = global::BuyNow.Properties.Resources.ChangeViewConfirmation_testDrive_btn_confirm;
                    break;
                case ChangeViewReason.Reset:
                    message = global::BuyNow.Properties.Resources.ChangeViewConfirmation_stopTesting_lbl;
                    buttonText = global::BuyNow.Properties.Resources.ChangeViewConfirmation_stopTesting_btn_confirm;
                    break;
            }

            // The old view's text fills placeholder {0} and the new view's fills {1}, wherever the
            // resource string places them.
            tbChangeViewInfo.Text = String.Format(message, BuyNowConvert.ToString(oldView), BuyNowConvert.ToString(newView));
            ChangeViewConfirmation_btn_confirm.Content = buttonText;
        }

        private void ChangeView_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a modal window already closes it; the explicit Close follows
            // for clarity.
            this.DialogResult = true;
            this.Close();
        }
    }
}

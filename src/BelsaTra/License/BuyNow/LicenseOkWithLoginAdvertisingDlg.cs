/*
 * Window shown after a license is accepted: it displays the activation text and the license key,
 * and asks whether to log in. The constructor inserts the product name into the text. It then uses
 * the partner flag to hide one of two sets of advertising text blocks, and may replace the title
 * from a resource. Each button stores its choice in the public loginAction field before closing,
 * so the caller reads that field after the window is gone.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace BelsaTra.License.BuyNow
{
    /// <summary>
    /// Interaction logic for LicenseOkWithLoginAdvertisingDlg.xaml
    /// </summary>
    public partial class LicenseOkWithLoginAdvertisingDlg : Window
    {
        /// <summary>
        /// Keeps the enum's default value if the window is closed without using either button.
        /// </summary>
        public EnumActionAfterLicenseOk loginAction;

        public LicenseOkWithLoginAdvertisingDlg(String activatedTextBlockContent, String productName, String license)
        {
            InitializeComponent();

            // activatedTextBlockContent is used as a format string whose {0} receives productName.
            labelLicenseOk.Text = String.Format(activatedTextBlockContent, productName);

            LicenseKeyTextBox.Text = license;

            if (BuyNowInterface.isVelmeDexPartner)
            {
                // When the resource key is absent, the title set in XAML stays.
                if (Resources.Contains("DialogTitle_ProductActivation_VelmeDex"))
                {
                    Title = Resources["DialogTitle_ProductActivation_VelmeDex"] as String;
                }

                textBlock_LoginAdvertising.Visibility = Visibility.Hidden;
                textBlock_HowToUseTormeraOnOtherDevicesLink.Visibility = Visibility.Hidden;
            }
            else
            {
                textBlock_LoginAdvertising_VelmeDex.Visibility = Visibility.Hidden;
                textBlock_HowToUseTormeraOnOtherDevicesLink_VelmeDex.Visibility = Visibility.Hidden;
            }
        }

        private void buttonSignUp_Click(object sender, RoutedEventArgs e)
        {
            loginAction = EnumActionAfterLicenseOk.LogIn;
            this.Close();
        }

        private void buttonNoThanks_Click(object sender, RoutedEventArgs e)
        {
            loginAction = EnumActionAfterLicenseOk.None;
            this.Close();
        }
        
        private void HowToUseTormeraOnOtherDevices_Click(object sender, RoutedEventArgs e)
        {
            // Opens the link's NavigateUri; any failure, including a link without a NavigateUri,
            // is swallowed and nothing happens.
            Hyperlink link = sender as Hyperlink;
            if (link != null)
            {
                try
                {
                    System.Diagnostics.Process.Start(link.NavigateUri.ToString());
                }
                catch (System.Exception)
                {
                }
            }
        }
    }
}

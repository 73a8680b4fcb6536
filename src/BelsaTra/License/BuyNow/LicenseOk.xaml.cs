/*
 * Window shown after a license is activated, displaying a message with the product name and the
 * license key.
 */
using System.Windows;
using System.Windows.Controls;


namespace BelsaTra.License.BuyNow
{
    /// <summary>
    /// Interaktionslogik für LicenseOk.xaml
    /// </summary>
    public partial class LicenseOk : Window
    {
        public LicenseOk(string activatedTextBlockContent, string productName, string license)
        {
            InitializeComponent();

            // The message text is a format string whose {0} receives the product name.
            this.textBlockLicenseOk.Text = string.Format(activatedTextBlockContent, productName);
            this.LicenseKeyTextBox.Text = license;

            // The partner title replaces the default only when the flag is set and the resource
            // exists.
            if (BuyNowInterface.isVelmeDexPartner && this.Resources.Contains("DialogTitle_ProductActivation_VelmeDex"))
            {
                this.Title = this.Resources["DialogTitle_ProductActivation_VelmeDex"] as string;
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}

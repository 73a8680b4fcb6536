/*
 * Window that shows a web page in a browser control and picks up licenses from it. After each page
 * load it scans meta elements through the MSHTML DOM and raises RegisterLicense for each one that
 * carries an rs-license attribute. A button opens LicenseEditDlg and passes it this window's
 * CheckLicense handlers. If that dialog is confirmed, this window closes and raises
 * RegisterLicense with the entered license, action and product name. The public events wrap
 * private delegates so the handlers can be handed on and invoked directly.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using mshtml;

namespace BelsaTra.License.BuyNow
{
    /// <summary>
    /// Interaction logic for WebContentDlg.xaml
    /// </summary>
    public partial class WebContentDlg : Window
    {
        internal WebContentDlg(BuyNowContent content)
        {
            InitializeComponent();
            // The same BuyNowContent supplies both the page address and the binding context.
            webBrowser.Source = content.WebPageRedirectUri;
            this.DataContext = content;
        }

        private void webBrowser_LoadCompleted(object sender, NavigationEventArgs e)
        {
            HTMLDocumentClass doc = (HTMLDocumentClass)webBrowser.Document;

            IHTMLElementCollection theElementCollection = doc.all;
            foreach (IHTMLElement curElement in (IHTMLElementCollection)theElementCollection.tags("meta"))
            {
                object license = curElement.getAttribute("rs-license");
                // Only meta tags whose rs-license attribute reads as non-null register a license,
                // each with action None and an empty product name.
                if (license != null)
                {
                    string licenseStr = license as string;
                    registerLicenseEventHandler(licenseStr, EnumActionAfterLicenseOk.None, String.Empty);
                }
            }
        }


        private event CheckLicenseEventHandler checkLicenseEventHandler;
        private event RegisterLicenseEventHandler registerLicenseEventHandler;

        public event CheckLicenseEventHandler CheckLicense
        {
            add { checkLicenseEventHandler += value; }
            remove { checkLicenseEventHandler -= value; }
        }

        public event RegisterLicenseEventHandler RegisterLicense
        {
            add { registerLicenseEventHandler += value; }
            remove { registerLicenseEventHandler -= value; }
        }

        private void btnEnterLicense_Click(object sender, RoutedEventArgs e)
        {
            LicenseEditDlg licenseDialog = new LicenseEditDlg();
            licenseDialog.Owner = this;

            // Adds the handlers subscribed at this moment; anything subscribed to CheckLicense
            // later does not reach this child dialog.
            licenseDialog.CheckLicense += this.checkLicenseEventHandler;
            licenseDialog.ShowDialog();

            // DialogResult is null when the dialog closes without setting it, so only an explicit
            // true goes on to registration.
            if (licenseDialog.DialogResult != null && licenseDialog.DialogResult.Value == true)
            {
                // The window closes first, so RegisterLicense handlers run after it is already
                // gone.
                this.Close();
                this.registerLicenseEventHandler(licenseDialog.License, licenseDialog.ActionAfterLicenseOk, licenseDialog.ProductName);
            }
        }

    }
}

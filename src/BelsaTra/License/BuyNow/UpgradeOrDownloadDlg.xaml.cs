/*
 * Dialog shown when a license key is too old for this version. It offers links to older downloads
 * or to an upgrade page.
 */
using System.Windows;
using System.Windows.Controls;
using BuyNow.Properties;

namespace BelsaTra.License.BuyNow
{
    /// <summary>
    /// Interaktionslogik für UpgradeOrDownloadDlg.xaml
    /// </summary>
    public partial class UpgradeOrDownloadDlg : Window
    {
        public UpgradeOrDownloadDlg()
        {
            InitializeComponent();

            mainInstruction.Text = global::BuyNow.Properties.Resources.LicenseErrorKeyTooOld;
            content.Text = global::BuyNow.Properties.Resources.LicenseErrorKeyTooOldContent;
        }

        private void OpenDownloadOlderVersions_Click(object sender, RoutedEventArgs e)
        {
            // OpenUrl rethrows after showing its error message, so the dialog stays open if no
            // browser could be started.
            BrowserHelper.OpenUrl("http://downloads.example/oldversions");

            Close();
        }

        private void OpenUpgradePage_Click(object sender, RoutedEventArgs e)
        {
            BrowserHelper.OpenUrl("http://downloads.example/upgrade");

            Close();
        }


    }
}

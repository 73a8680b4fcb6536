using System;
using System.Windows;
using System.Windows.Controls;

namespace BelsaTra.License.BuyNow
{
   public partial class LicenseEditDlg : Window
   {
      /// <summary>
      /// Must have a subscriber before Activate is clicked, because it is invoked without a null
      /// check.
      /// </summary>
      public event CheckLicenseEventHandler CheckLicense;

      /// <summary>
      /// The text is returned as typed or pasted, without trimming.
      /// </summary>
      public string License { get { return tbLicense.Text; } }
      public EnumActionAfterLicenseOk ActionAfterLicenseOk { get { return actionAfterLicenseOk; } }

      private EnumActionAfterLicenseOk actionAfterLicenseOk = EnumActionAfterLicenseOk.None;

      public string ProductName { get;private set; }

      public LicenseEditDlg()
      {
         InitializeComponent();

         // Set text to "product activation" instead of "upgrade to standard"
         if (BuyNowInterface.isVelmeDexPartner == true)
         {
            // The title is changed only when the window resources define this key. Otherwise the
            // XAML title is kept.
            if (this.Resources.Contains("DialogTitle_ProductActivation_VelmeDex"))
            {
               this.Title = this.Resources["DialogTitle_ProductActivation_VelmeDex"] as string;
            }
         }
      }

      private void RegisterButton_Click(object sender, RoutedEventArgs e)
      {
         // The result dialog is shown before the window closes, so its owner is still this window.
         LicenseError licenseError = CheckLicense(License);
         // Saved before closing so that callers can read ActionAfterLicenseOk after ShowDialog
         // returns.
         actionAfterLicenseOk = ShowRegisterLicenseResult(licenseError);

         // success ?
         if (licenseError == LicenseError.ValidLicense)
         {
            DialogResult = true;
            Close();
         }
      }
      /// <summary>
      /// Shows the outcome for one check result and returns the follow-up action the user chose,
      /// which is None for every path except the login advertisement.
      /// </summary>
      private EnumActionAfterLicenseOk ShowRegisterLicenseResult(LicenseError licenseError)
      {
         string message = "unknown license error";
         
         string tormeraVersion = BuyNowInterface.TormeraVersion;
         // An Tormera version is usually a four-digit integer
         // This version is prefixed by the build date and in debug versions a 'd' might be added as suffix to mark the debug state
         // We only need the four-digit version portion to get the early access expired message
         string tormeraVersionShort = String.Empty;
         // Keeps only the part before the first dot. For example "1234.0715" becomes "1234", and a
         // version with no dot is used whole. A null TormeraVersion throws here.
         int idx = tormeraVersion.IndexOf(".");
         if (idx != -1)
         {
            tormeraVersionShort = tormeraVersion.Substring(0, idx);
         }
         else
         {
            tormeraVersionShort = tormeraVersion;
         }
         string productName = String.Format("{0} {1}", BuyNowInterface.PreferredTormeraView.ToString(), tormeraVersionShort);
         if (BuyNowInterface.isVelmeDexPartner == true)
         {
            productName = "Media Suite Plus";
         }

         // Results not listed show "unknown license error" in the message box.
         switch (licenseError)
         {
            case LicenseError.LicenseIsTooOld:  
               UpgradeOrDownloadDlg upgradeDlg = new UpgradeOrDownloadDlg();
               upgradeDlg.Owner = this;
               upgradeDlg.ShowDialog();
               // Returns without showing a message box, because the upgrade dialog is the only
               // feedback for this result.
               return EnumActionAfterLicenseOk.None;

            case LicenseError.InvalidLicense:
               message = global::BuyNow.Properties.Resources.LicenseErrorInvalidKey;
               break;

            case LicenseError.ValidLicense:
               message = global::BuyNow.Properties.Resources.LicenseOk;
               // check if user logged in ?
               if (!BuyNowInterface.userIsLogined)
               {
                  // ProductName is set only on this path, so it stays null after any other result.
                  ProductName = productName;

                  LicenseOkWithLoginAdvertisingDlg loginAdvertisingDlg = new LicenseOkWithLoginAdvertisingDlg(message, productName, this.License);
                  loginAdvertisingDlg.Owner = this;
                  loginAdvertisingDlg.ShowDialog();
                  return loginAdvertisingDlg.loginAction;
               }
               else
               {
                  LicenseOk licenseOkDlg = new LicenseOk(message, productName, this.License);
                  licenseOkDlg.Owner = this;
                  licenseOkDlg.ShowDialog();
                  return EnumActionAfterLicenseOk.None;
               }

            case LicenseError.BoxActivationKey:
               message = global::BuyNow.Properties.Resources.LicenseErrorBoxActivationKey;
               break;
         }
         MessageBox.Show(message, global::BuyNow.Properties.Resources.MsgBoxCaption_LicenseInformation, MessageBoxButton.OK, MessageBoxImage.Asterisk);
         return EnumActionAfterLicenseOk.None;
      }

      /// <summary>
      /// Pastes text from the Clipboard and activates text within this control 
      /// </summary>
      private void PasteLicenseBtn_Click(object sender, RoutedEventArgs e)
      {
         // Clears the box first, so the paste replaces the old key rather than inserting at the
         // caret.
         tbLicense.Clear();
         tbLicense.Paste();
      }

      private void tbLicense_TextChanged(object sender, TextChangedEventArgs e)
      {
         TextBox textbox = sender as TextBox;
         if (textbox != null)
         {
            // Activate stays disabled while the box is empty, so CheckLicense is never called with
            // an empty key typed this way.
            if (string.IsNullOrEmpty(textbox.Text))
            {
               ActivateBtn.IsEnabled = false;
            }
            else
            {
               ActivateBtn.IsEnabled = true;
            }
         }
      }
   }
}

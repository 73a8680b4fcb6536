/*
 * Purchase window that shows a parsed BuyNowContent through data binding and turns the user's
 * choices into events for its owner. Trying a product and resetting the view both go through a
 * confirmation dialog before the view-change event is raised. A confirmed license entry closes the
 * window and raises the registration event.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BelsaTra.License.BuyNow
{
    /// <summary>
    /// Interaktionslogik für BuyNowDlg.xaml
    /// </summary>
    public partial class BuyNowDlg : Window
    {
        #region events

        public event CheckLicenseEventHandler CheckLicense;
        public event RegisterLicenseEventHandler RegisterLicense;
        public event ChangeViewEventHandler ChangeTormeraView;
        #endregion



        internal BuyNowDlg(BuyNowContent content)
        {
            InitializeComponent();
            productPanel.TryButtonClicked += new RoutedEventHandler(productPanel_TryButtonClicked);
            this.DataContext = content;
            // Without a special-offer image, the background border is left unchanged.
            if (content.SpecialOfferImage != null)
            {
                ImageBrush bgBrush = new ImageBrush(content.SpecialOfferImage);
                bgBrush.Stretch = Stretch.UniformToFill;
                bgBrush.AlignmentY = AlignmentY.Top;
                backgroundImageBorder.Background = bgBrush;
            }
            // The reset button appears only when the active view differs from the preferred one.
            // Hidden keeps its layout space when it is not shown.
            btnResetView.Visibility = (BuyNowInterface.PreferredTormeraView != BuyNowInterface.ActiveTormeraView 
                ? Visibility.Visible : Visibility.Hidden);
        }

        void productPanel_TryButtonClicked(object sender, RoutedEventArgs e)
        {
            // The routed event's original source is the product whose try button was pressed. Its
            // id is mapped to the view to switch to.
            BuyNowProduct product = e.OriginalSource as BuyNowProduct;
            TormeraView tormeraView = BuyNowConvert.ToTormeraView(product.ProductId);
            ChangeView(tormeraView, ChangeViewConfirmationDlg.ChangeViewReason.Try);
        }

        private void btnEnterLicense_Click(object sender, RoutedEventArgs e)
        {
            LicenseEditDlg dlg = new LicenseEditDlg();
            dlg.Owner = this;
            // This forwards the handlers subscribed at this moment, so the license dialog's check
            // reaches the same listeners.
            dlg.CheckLicense += this.CheckLicense;
            dlg.ShowDialog();
            if (dlg.DialogResult != null)
            {
                if (dlg.DialogResult.Value)
                {
                    // The window closes before registration is raised. Cancelling or closing the
                    // license dialog leaves this window open.
                    Close();
                    RegisterLicense(dlg.License, dlg.ActionAfterLicenseOk, dlg.ProductName);
                }
            }
        }

        private void btnResetView_Click(object sender, RoutedEventArgs e)
        {
            ChangeView(BuyNowInterface.PreferredTormeraView, ChangeViewConfirmationDlg.ChangeViewReason.Reset);
        }



        private void ChangeView(TormeraView view, ChangeViewConfirmationDlg.ChangeViewReason reason)
        {
            ChangeViewConfirmationDlg confirmation = new ChangeViewConfirmationDlg(reason, BuyNowInterface.ActiveTormeraView, view);
            confirmation.Owner = this;
            confirmation.ShowDialog();
            if (confirmation.DialogResult != null)
            {
                if (confirmation.DialogResult.Value)
                {
                    ChangeTormeraView(view);
                    Close();
                }
            }
        }


    }
}

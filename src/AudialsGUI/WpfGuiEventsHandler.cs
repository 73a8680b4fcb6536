using BelsaTra.License;
using BelsaTra.License.BuyNow;
using ManagedInterfaces;

namespace AudialsGUI
{
    /// <summary>
    /// Answers the main window's events on the kernel's side; the buy button opens the buy-now
    /// dialog.
    /// </summary>
    public class WpfGuiEventsHandler : IWpfGuiEventsHandler
    {
        private readonly BuyNowWrapper buyNowWrapper;

        public WpfGuiEventsHandler(BuyNowWrapper buyNowWrapper)
        {
            this.buyNowWrapper = buyNowWrapper;
        }

        public string BuyNowButtonCaption { get { return buyNowWrapper.BuyNowButtonCaption; } }

        public string BuyNowButtonTooltip { get { return buyNowWrapper.BuyNowButtonTooltip; } }

        public void OnBuyNowButtonClicked()
        {
            buyNowWrapper.ShowBuyNowDialog(new BuyNowParams { RestrictedFeature = (int)eTormeraFeatures.BuyButton });
        }
    }
}

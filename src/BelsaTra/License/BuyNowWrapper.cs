using System.Windows.Threading;
using AudialsKernel;
using BelsaTra.License.BuyNow;

namespace BelsaTra.License
{
    /// <summary>
    /// Joins the buy-now part to the native kernel: the licence check, the registration and the
    /// view change go to the native callbacks, and the kernel's buy-now and feature-activation
    /// requests are carried onto the UI thread.
    /// </summary>
    public partial class BuyNowWrapper
    {
        internal unsafe BuyNowWrapper(IBuyNowCallbacks* pCallbacks)
        {
            this.m_pCallbacks = pCallbacks;
            BuyNowInterface.CheckLicense += new CheckLicenseEventHandler(this.BuyNowInterface_CheckLicense);
            BuyNowInterface.RegisterLicense += new RegisterLicenseEventHandler(this.BuyNowInterface_RegisterLicense);
            BuyNowInterface.ChangeView += new ChangeViewEventHandler(this.BuyNowInterface_ChangeView);
        }

        private unsafe LicenseError BuyNowInterface_CheckLicense(string license)
        {
            return NativeKernel.CheckLicense(this.m_pCallbacks, license);
        }

        private unsafe void BuyNowInterface_RegisterLicense(string license, EnumActionAfterLicenseOk action, string productName)
        {
            NativeKernel.RegisterLicense(this.m_pCallbacks, license);
        }

        private unsafe void BuyNowInterface_ChangeView(TormeraView newView)
        {
            NativeKernel.ChangeView(this.m_pCallbacks, (int)newView);
            BuyNowInterface.ActiveTormeraView = newView;
        }

        /// <summary>
        /// Shows the buy-now dialog on the UI thread, whichever thread asks.
        /// </summary>
        public void ShowBuyNowDialog(BuyNowParams buyNowParams)
        {
            UIDispatcher().Invoke(new InvokeBuyNowOnMainThreadDelegate(BuyNowInterface.ShowBuyNowDialog), buyNowParams);
        }

        public bool ActivateFeature(BuyNowParams buyNowParams, uint serial)
        {
            return (bool)UIDispatcher().Invoke(new InvokeFeatureActivationOnMainThreadDelegate(BuyNowInterface.ActivateFeature), buyNowParams, serial);
        }

        private static Dispatcher UIDispatcher()
        {
            return UICallbackManager.UIDispatcher ?? Dispatcher.CurrentDispatcher;
        }
    }
}

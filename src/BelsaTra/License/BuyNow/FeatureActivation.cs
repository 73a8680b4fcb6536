/*
 * Reports the use of one licensed feature to a web endpoint and then confirms it in a dialog.
 * ActivateFeature builds a BuyNowRequest from the view, version and user id, adds the serial
 * number and one feature-specific flag set to 1, and sets the dialog text for that feature. The
 * request is sent with a WebClient using the shared static Proxy. Only after the download succeeds
 * is the dialog shown modally, owned by the native parent window. The method returns true once the
 * dialog closes, and false for an unsupported feature or a WebException.
 */
using System;
using System.Net;
using System.Windows.Interop;

namespace BelsaTra.License.BuyNow
{
    class FeatureActivation
    {
        internal static string CodecActivationUrl = "http://ds2.vendor.example/codec_usage.php";
        /// <summary>
        /// Shared by every call, so set it before calling ActivateFeature; left null, the request
        /// is sent without a proxy.
        /// </summary>
        public static WebProxy Proxy = null;

        public static bool ActivateFeature(eTormeraFeatures feature, TormeraView activeTormeraView,
            string tormeraVersion, string userId, uint serial, long hwndParentWindow)
        {
            BuyNowRequest request = new BuyNowRequest(
                CodecActivationUrl, activeTormeraView, tormeraVersion, userId);

            request.SetParam("SerialNumber", serial);

            FeatureActivationDlg dialog = new FeatureActivationDlg();

            // Each case adds exactly one flag parameter. The codec cases share one format string
            // with the feature name inserted, while the Lasso cases use fixed resource texts.
            switch (feature)
            {
                case eTormeraFeatures.CodecUseLicensedH264VideoEncoder:
                    request.SetParam("h264video_encoder", 1);
                    dialog.FeatureActivationText.Text = String.Format(global::BuyNow.Properties.Resources.CodecActivation, FeatureTexts.GetFeatureName(feature));
                    break;
                case eTormeraFeatures.CodecUseLicensedMPEG4AudioDecoder:
                    request.SetParam("mpeg4audio_decoder", 1);
                    dialog.FeatureActivationText.Text = String.Format(global::BuyNow.Properties.Resources.CodecActivation, FeatureTexts.GetFeatureName(feature));
                    break;
                case eTormeraFeatures.CodecUseLicensedMPEG4AudioEncoder:
                    request.SetParam("mpeg4audio_encoder", 1);
                    dialog.FeatureActivationText.Text = String.Format(global::BuyNow.Properties.Resources.CodecActivation, FeatureTexts.GetFeatureName(feature));
                    break;
                case eTormeraFeatures.CodecUseLicensedMPEG4VideoEncoder:
                    request.SetParam("mpeg4video_encoder", 1);
                    dialog.FeatureActivationText.Text = String.Format(global::BuyNow.Properties.Resources.CodecActivation, FeatureTexts.GetFeatureName(feature));
                    break;
                case eTormeraFeatures.CodecUseLicensedMPEG4AudioEncoder6Channels:
                    request.SetParam("mpeg4audio6channels_encoder", 1);
                    dialog.FeatureActivationText.Text = String.Format(global::BuyNow.Properties.Resources.CodecActivation, FeatureTexts.GetFeatureName(feature));
                    break;
                case eTormeraFeatures.LassoFingerprint_Restricted:
                    request.SetParam("lassoFingerprint_restricted", 1);
                    dialog.FeatureActivationText.Text = global::BuyNow.Properties.Resources.LassoFingerprint_Restricted_Activation;
                    break;
                case eTormeraFeatures.LassoFingerprint_Full:
                    request.SetParam("lassoFingerprint_full", 1);
                    dialog.FeatureActivationText.Text = global::BuyNow.Properties.Resources.LassoFingerprint_Full_Activation;
                    break;
                case eTormeraFeatures.TestLicenseOnDemand:
                    request.SetParam("test", 1);
                    dialog.FeatureActivationText.Text = "Test Activation";
                    break;
                // Unlisted features return false before any network request is made or the dialog
                // is shown.
                default:
                    return false;
            }

            try
            {
                WebClient client = new WebClient();
                client.Proxy = Proxy;
                // The response body is ignored, because only success matters; a WebException skips
                // the dialog and returns false, while other exceptions propagate to the caller.
                client.DownloadString(request.Uri);                

                // The parent is a raw native handle rather than a WPF Window, so
                // WindowInteropHelper converts the long to an IntPtr and uses it as the owner.
                WindowInteropHelper helper = new WindowInteropHelper(dialog);
                helper.Owner = new IntPtr(hwndParentWindow);

                dialog.ShowDialog();

                return true;
            }
            catch (WebException)
            {
            }

            return false;
        }
    }
}

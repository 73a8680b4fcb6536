/*
 * Shows the purchase dialog for a restricted feature. It builds a request from static settings the
 * host assigns beforehand, downloads XML from BuyNowBaseUrl and parses it into BuyNowContent. It
 * then opens either the native BuyNowDlg or, when the content carries a redirect URI, a
 * web-content dialog. ActiveTormeraView must be set before any dialog opens, because its setter
 * creates the feature texts used for fallback reason text. License checks, registrations and view
 * changes raised by the dialogs are forwarded to the static events CheckLicense, RegisterLicense
 * and ChangeView. BuyNowRequest turns the collected parameters into a query string and appends an
 * MD5 hex checksum of everything before it.
 */
using BelsaTra.License.BuyNow;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Interop;
using System.Xml;
using System.Net;
using System.Reflection;
using System.Globalization;
using System.Web;
using Properties = BuyNow.Properties;

namespace BelsaTra.License.BuyNow
{
    public class BuyNowInterface
    {
        /// <summary>
        /// Milliseconds the last ShowBuyNowDialog call spent on download, parsing and content
        /// completion, measured before the dialog opens, so time the user spends in the dialog is
        /// excluded.
        /// </summary>
        public static int LastBuynowDelay
        {
            get;
            private set;
        }

        public static string BuyNowBaseUrl
        {
            private get;
            set;
        }
        public static TormeraView ActiveTormeraView
        {
            get
            {
                return activeTormeraView;
            }
            set
            {
                activeTormeraView = value;
                // A new FeatureTexts is built on every assignment, even for the same view, so
                // restriction texts always match the current view.
                featureTexts = new FeatureTexts(activeTormeraView);
            }
        }
        /// <summary>
        /// Only stored and returned here; requests and feature texts use the active view instead.
        /// </summary>
        public static TormeraView PreferredTormeraView
        {
            get
            {
                return preferredTormeraView;
            }
            set
            {
                preferredTormeraView = value;
            }
        }


        public static string TormeraVersion
        {
            get;
            set;
        }
        public static string UserId
        {
            private get;
            set;
        }
        public static string FirstLicenseKey
        {
            private get;
            set;
        }
        public static string LicensedProducts
        {
            private get;
            set;
        }
        /// <summary>
        /// Zero means no serial: the serial parameter is sent only for values above zero.
        /// </summary>
        public static uint FirstLicenseSerial
        {
            private get;
            set;
        }
        public static string SystemInfo
        {
            private get;
            set;
        }
        public static string AppHash
        {
            private get;
            set;
        }
        public static int Flags
        {
            set;
            get;
        }
        public static string Language
        {
            private get;
            set;
        }
        /// <summary>
        /// An empty string is stored as null, so the partnerid parameter is left out of the
        /// request. The partner flag is recomputed on every assignment and is true only for the
        /// exact string "61000".
        /// </summary>
        public static string PartnerId
        {
            set
            {
                partnerId = value != "" ? value : null;
                isVelmeDexPartner = value == "61000";
            }
        }
        /// <summary>
        /// The placeholder "YOUR_DEFAULT_AFFILIATE_ID", "0" and the empty string all count as no
        /// affiliate, and then affiliateid is not sent.
        /// </summary>
        public static string AffiliateId
        {
            set
            {
                affiliateId = value != "YOUR_DEFAULT_AFFILIATE_ID" && value != "0" && value != "" ? value : null;
            }
        }

        /// <summary>
        /// A string the WebProxy constructor rejects leaves proxy null. WebClient then connects
        /// without a proxy, and FeatureActivation receives null as well.
        /// </summary>
        public static string Proxy
        {
            set
            {
                try
                {
                    proxy = new System.Net.WebProxy(value);
                }
                catch (Exception)
                {
                    proxy = null;
                }
            }
        }

        public static string BuyNowButtonCaption
        {
            get
            {
                return Properties.Resources.BuyNowButtonText;
            }
        }

        public static string BuyNowButtonTooltip
        {
            get
            {
                return Properties.Resources.BuyNowButtonTooltip;
            }
        }


        static private TormeraView activeTormeraView = TormeraView.Undefined;
        static private TormeraView preferredTormeraView = TormeraView.Undefined;

        static private string partnerId = null;
        static private string affiliateId = null;

        private static System.Net.WebProxy proxy = null;

        public static bool userIsLogined = false;

        /// <summary>
        /// Written only by the PartnerId setter.
        /// </summary>
        public static bool isVelmeDexPartner = false;

        public static event CheckLicenseEventHandler CheckLicense;

        public static event RegisterLicenseEventHandler RegisterLicense;

        public static event ChangeViewEventHandler ChangeView;


        /// <summary>
        /// These forwarders are what the dialogs subscribe to. Each one passes its arguments
        /// straight to the matching public static event, so host handlers see actions taken inside
        /// the dialogs.
        /// </summary>
        private static LicenseError OnCheckLicense(string license)
        {
            return CheckLicense(license);
        }

        private static void OnRegisterLicense(string license, EnumActionAfterLicenseOk action, string productName)
        {
            RegisterLicense(license, action, productName);
        }

        private static void OnChangeTormeraView(TormeraView view)
        {
            ChangeView(view);
        }



        /// <summary>
        /// Initializes FeatureTexts at type level. This is separate from the per-view instance that
        /// the ActiveTormeraView setter creates.
        /// </summary>
        public static void Init()
        {
            FeatureTexts.Init();
        }


        public static void ShowBuyNowDialog(BuyNowParams buyNowParams)
        {
            // Start time for LastBuynowDelay, taken before the network download.
            DateTime time = DateTime.Now;

            BuyNowContent content = new BuyNowContent();

            string str;
            // Only XML format errors and web errors are caught. They set ErrorCode and the dialog
            // still opens; any other exception passes to the caller and no dialog is shown.
            try 
            {
                str = GetBuyNowXML(buyNowParams);

                content.ParseXML(str);
            }
            catch (XmlException)
            {
                content.ErrorCode = " (ERROR: invalid format)";
            }
            catch (WebException)
            {
                content.ErrorCode = " (ERROR: download failure)";
            }
            

            // Runs on success and on failure alike, so content without a server reason text still
            // gets a local one.
            FinalizeBuyNowContent(content, buyNowParams);
            
            LastBuynowDelay = (int)(DateTime.Now - time).TotalMilliseconds;

            // Without a redirect URI the server content goes to the native dialog. With one,
            // WebContentDlg is used; it gets no view-change handler and no custom close caption.
            if (content.WebPageRedirectUri == null)
            {
                BuyNowDlg dlg = new BuyNowDlg(content);

                SetWindowParent(dlg, buyNowParams.HwndParent);
                dlg.CheckLicense += new CheckLicenseEventHandler(OnCheckLicense);
                dlg.RegisterLicense += new RegisterLicenseEventHandler(OnRegisterLicense);
                dlg.ChangeTormeraView += new ChangeViewEventHandler(OnChangeTormeraView);
                dlg.btnClose.Content = GetBuyNowCloseButtonText((eTormeraFeatures)buyNowParams.RestrictedFeature);

                dlg.ShowDialog();
            }
            else
            {
                WebContentDlg dlg = new WebContentDlg(content);

                SetWindowParent(dlg, buyNowParams.HwndParent);
                dlg.CheckLicense += new CheckLicenseEventHandler(OnCheckLicense);
                dlg.RegisterLicense += new RegisterLicenseEventHandler(OnRegisterLicense);

                dlg.ShowDialog();
            }

        }

        /// <summary>
        /// No request is made here. The message shows the reason text that FinalizeBuyNowContent
        /// puts into a fresh BuyNowContent.
        /// </summary>
        public static void ShowExcludeExplanationDialog(BuyNowParams buyNowParams)
        {
            BuyNowContent content = new BuyNowContent();
            FinalizeBuyNowContent(content, buyNowParams);            

            MessageBox.Show(content.BuyNowReasonText, 
                Properties.Resources.MsgBoxCaption_ExcludedFeature, 
                MessageBoxButton.OK, 
                MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Registration happens only when the dialog closes with DialogResult true. The license,
        /// the follow-up action and the product name are all read from the dialog.
        /// </summary>
        public static void ShowLicenseEditDialog(BuyNowParams buyNowParams)
        {
            LicenseEditDlg dlg = new LicenseEditDlg();

            SetWindowParent(dlg, buyNowParams.HwndParent);
            dlg.CheckLicense += new CheckLicenseEventHandler(OnCheckLicense);

            dlg.ShowDialog();

            if (dlg.DialogResult == true)
            {
                RegisterLicense(dlg.License, dlg.ActionAfterLicenseOk, dlg.ProductName);
            }
        }

        /// <summary>
        /// The current proxy is assigned to FeatureActivation's static setting before each call, so
        /// a proxy changed since the last call takes effect.
        /// </summary>
        public static bool ActivateFeature(BuyNowParams buyNowParams, uint serial)
        {
            eTormeraFeatures feature = (eTormeraFeatures)buyNowParams.RestrictedFeature;

            FeatureActivation.Proxy = proxy;

            return FeatureActivation.ActivateFeature(feature, activeTormeraView, TormeraVersion, UserId, serial, buyNowParams.HwndParent);
        }

        /// <summary>
        /// SetParam overwrites by key. A null value becomes an empty string through
        /// Convert.ToString, so lang, system and session are always sent even when unset.
        /// </summary>
        private static string GetBuyNowXML(BuyNowParams buyNowParams)
        {
            BuyNowRequest bnr = new BuyNowRequest(BuyNowBaseUrl, activeTormeraView, TormeraVersion, UserId);

            if (partnerId != null) 
            { 
                bnr.SetParam("partnerid", partnerId); 
            }
            if (affiliateId != null) 
            { 
                bnr.SetParam("affiliateid", affiliateId); 
            }
            bnr.SetParam("lang", Language);
            bnr.SetParam("locale", CultureInfo.CurrentCulture.IetfLanguageTag);
            bnr.SetParam("system", SystemInfo);
            bnr.SetParam("session", AppHash);
            // Optional values are omitted entirely when empty, rather than sent blank.
            if (FirstLicenseKey != null && FirstLicenseKey != "") 
            { 
                bnr.SetParam("license", FirstLicenseKey); 
            }
            if (FirstLicenseSerial > 0) 
            { 
                bnr.SetParam("serial", FirstLicenseSerial); 
            }
            if (LicensedProducts != null && LicensedProducts != "") 
            { 
                bnr.SetParam("licensedproducts", LicensedProducts); 
            }
            bnr.SetParam("restrictedFeature", buyNowParams.RestrictedFeature);
            // Only the first minimum license entry is sent. For example, ProductId 8 with RegType
            // 2 becomes minRegType=8,2.
            if (buyNowParams.MinLicensesForRestrictedFeature.Count > 0)
            {
                int productId = buyNowParams.MinLicensesForRestrictedFeature[0].ProductId;
                int regType = buyNowParams.MinLicensesForRestrictedFeature[0].RegType;
                bnr.SetParam("minRegType", string.Format("{0},{1}", productId, regType));
            }
            bnr.SetParam("flags", Flags);
            // Reports the version of the assembly containing this class, not the version of the
            // host application.
            bnr.SetParam("buynowversion", Assembly.GetExecutingAssembly().GetName().Version.ToString());

            using (WebClient wc = new WebClient())
            {
                // Accept-Language carries the same culture tag as the locale parameter, and the
                // response is decoded as UTF-8.
                wc.Headers.Add(HttpRequestHeader.AcceptLanguage, CultureInfo.CurrentCulture.IetfLanguageTag);
                wc.Proxy = proxy;
                wc.Encoding = Encoding.UTF8;

                // Blocks the calling thread until the download finishes. A network failure
                // surfaces as the WebException caught in ShowBuyNowDialog.
                return wc.DownloadString(bnr.Uri);
            }
        }

        /// <summary>
        /// Makes the native window with this handle the owner of the WPF dialog, so the modal
        /// dialog belongs to the host window even when the host is not a WPF window.
        /// </summary>
        private static void SetWindowParent(Window wnd, long hwndParent)
        {
            WindowInteropHelper h = new WindowInteropHelper(wnd);
            h.Owner = new IntPtr(hwndParent);
        }

        /// <summary>
        /// Null until ActiveTormeraView is first assigned.
        /// </summary>
        private static FeatureTexts featureTexts;

        /// <summary>
        /// A reason text from the server takes precedence. The local feature text is only a
        /// fallback. This relies on ActiveTormeraView having been set, because that setter is what
        /// creates featureTexts.
        /// </summary>
        private static void FinalizeBuyNowContent(BuyNowContent content, BuyNowParams buyNowParams)
        {
            if (content.BuyNowReasonText == null)
            {
                // The product name comes from the active view, not the preferred one. The
                // registration level from the params selects which restriction wording is used.
                string productName = BuyNowConvert.ToString(ActiveTormeraView);
                eTormeraFeatures feature = (eTormeraFeatures)buyNowParams.RestrictedFeature;
                content.BuyNowReasonText = featureTexts.GetFeatureRestrictionText(feature, buyNowParams.RegistrationLevelForRestrictedFeature, productName);
            }
        }

        /// <summary>
        /// AppExit and BuyButton get their own captions. Every other feature, including numbers
        /// without an enum member, gets the continue caption.
        /// </summary>
        private static string GetBuyNowCloseButtonText(eTormeraFeatures feature)
        {
            switch (feature)
            {
                case eTormeraFeatures.AppExit:  return Properties.Resources.BuyNowCloseButton_Exit;
                case eTormeraFeatures.BuyButton:    return Properties.Resources.BuyNowCloseButton_Cancel;
                default:    return Properties.Resources.BuyNowCloseButton_Continue;
            }
        }
    }


    /// <summary>
    /// Holds the query parameters keyed by name. The constructor seeds view, version and uid, and
    /// later SetParam calls with the same key replace the earlier values.
    /// </summary>
    internal class BuyNowRequest
    {
        private string baseUrl;

        private Dictionary<string, string> urlParams = new Dictionary<string, string>();

        public Uri Uri
        {
            get
            {
                // Each key and value is URL-encoded and followed by "&", so the hashed text ends
                // with "&". The checksum is then appended unencoded as the last parameter. For
                // base B with view=3, version=V and uid=U, the hashed text is
                // B?view=3&version=V&uid=U&, and checksum= plus 32 hex digits follows.
                string url = baseUrl + "?";
                foreach (string key in urlParams.Keys)
                {
                    url += HttpUtility.UrlEncode(key) + "=" + HttpUtility.UrlEncode(urlParams[key]) + "&";
                }
                string checksum = GetChecksum(url);
                url += "checksum=" + checksum;

                return new Uri(url);
            }
        }

        public BuyNowRequest(string baseUrl, TormeraView activeView, string appVersion, string userId)
        {
            this.baseUrl = baseUrl;

            // The view is sent as its numeric enum value. For example, TormeraView.Mediaraptor is
            // sent as "3" and Undefined as "-1".
            SetParam("view", Convert.ToInt32(activeView));
            SetParam("version", appVersion);
            SetParam("uid", userId);
        }

        public void SetParam(string key, object value)
        {
            urlParams[key] = Convert.ToString(value);
        }

        private string GetChecksum(string url)
        {
            // MD5 yields 16 bytes, written below as 32 lowercase hex digits. The input bytes come
            // from Encoding.Default, so any non-ASCII characters in the unencoded base URL hash
            // according to that encoding.
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] l = md5.ComputeHash(Encoding.Default.GetBytes(url));

            // Convert the byte array to hexadecimal string
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < l.Length; i++)
            {
                sb.Append(l[i].ToString("x2"));
            }

            return sb.ToString();
        }
    }

}

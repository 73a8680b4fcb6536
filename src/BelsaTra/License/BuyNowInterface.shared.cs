/*
 * Declares the license result codes, feature identifiers, product and view numbering, and the
 * delegate types behind the license check, registration and view-change events. Feature numbers
 * are grouped by hundreds per area, and some numbers inside a group, such as 403 or 603, have no
 * member.
 */
using BelsaTra.License.BuyNow;
using System.Windows;
using System.Windows.Interop;
using System.Web;

namespace BelsaTra.License
{
    /// <summary>
    /// Returned by CheckLicense handlers. The values run from 0 to 3 in declaration order.
    /// </summary>
    public enum LicenseError
    {
        ValidLicense,
        InvalidLicense,
        LicenseIsTooOld,
        BoxActivationKey
    }

    /// <summary>
    /// BuyNowInterface casts the RestrictedFeature number from the params to this type. A number
    /// without a member still casts, and then receives the default close button caption.
    /// </summary>
    internal enum eTormeraFeatures 
    {
        AppStart = 1,
        AppExit = 2,        
        BuyButton = 3,

        Advertising = 4,    

        // Radio Features
        RadioRipping = 100,
        RadioRipMoreThanSevenStations = 101,

        //Search Category
        SearchDownloadAudio = 200,
        SearchDownloadVideo = 201,

        //WishList
        WishlistHunting = 300,
        WishlistAutoload = 301,

        //WebReceiver
        WebCatchAudioSites = 400,
        WebCatchFreeVideoSites = 401,
        WebCatchOtherVideoSites = 402,
        WebUnprotectCapturedVideoCheckBox = 404,	
        WebRedirectRTMPELinksToScreenCapture = 405,		
        WebAudioStreamRecorder = 406,		
        WebScreenCapture = 407,	
        WebScreenCaptureLight = 408,	
        WebCatchVideoSites = 409,		
        WebCaptureVideo = 410,		
        WebAllowFingerprintInStreamRecorder = 411,		

        //Conversion Category
        ConvertAudioUnprotectedLicensed = 600,	
        ConvertAudioUnprotectedLicenseFree = 601,	
        ConvertAudioProtected = 602,		
        ConvertVideoUnprotectedLicensed = 604,		
        ConvertVideoUnprotectedLicenseFree = 605,		
        ConvertVideoProtected = 606,	
        ConvertFindDRM = 609,
        ConvertVCDWriter = 610,
        ConvertDVDRipping = 611,
        ConvertAllowBigVideoFiles = 612,
		
        //Codec Category
        CodecSelectLicensedMPEG4Audio = 700,
        CodecUseLicensedMPEG4AudioEncoder = 701,	
        CodecUseLicensedMPEG4AudioDecoder = 702,	
        CodecSelectLicensedMPEG4Video = 703,	
        CodecUseLicensedMPEG4VideoEncoder = 704,	
        CodecSelectLicensedH264Video = 705,		
        CodecUseLicensedH264VideoEncoder = 706,	
        CodecRestrictedMetaProfiles = 707,
        CodecSelectLicensedMPEG4Audio6Channels = 708,
        CodecUseLicensedMPEG4AudioEncoder6Channels = 709,

        //Fingerprinting
        LassoFingerprint_Restricted = 800,
        LassoFingerprint_Full = 811,

        //Moviebox
        MOTagging = 1000,
        MOReorganize = 1001,
        MODevicesCloudStorageAndUSB = 1002,

        //Excluded Feature to test the buy now dlg
        TestExcludedFeature = 9900,
        TestLicenseOnDemand = 9901
    };
}

namespace BelsaTra.License.BuyNow
{
    /// <summary>
    /// Members without an explicit value continue from the previous one. Tunebite is 2,
    /// Radiotracker is 3 and Moviebox is 12. These numbers differ from TormeraView.
    /// </summary>
    enum TormeraProductId
    {
        Undefined = -1,
        TormeraOne = 1,
        Tunebite,
        Radiotracker,
        Mediaraptor = 8,
        Light=11,
        Moviebox
    }

    /// <summary>
    /// Numbered from 0 in declaration order, so TormeraStandard is 6. The numeric value goes into
    /// the "view" request parameter.
    /// </summary>
    public enum TormeraView
    {
        Undefined = -1,
        TormeraOne = 0,
        Tunebite,
        Radiotracker,
        Mediaraptor,
        Light,
        Moviebox,
        TormeraStandard,
    }

    /// <summary>
    /// Passed with RegisterLicense to tell the host what to do once a license is accepted.
    /// </summary>
    public enum EnumActionAfterLicenseOk
    {
        None,
        LogIn
    };

    /// <summary>
    /// Handlers of these delegates are reached from the dialogs through BuyNowInterface. View
    /// changes come only from BuyNowDlg, a license check must return a LicenseError, and a
    /// registration carries the license, the follow-up action and the product name.
    /// </summary>
    public delegate void ChangeViewEventHandler(TormeraView newView);
    public delegate LicenseError CheckLicenseEventHandler(string license);    
    public delegate void RegisterLicenseEventHandler(string license, EnumActionAfterLicenseOk action, string productName);
}

/*
 * Tests the buy-now layer: how a request URL is built and signed, how the offer XML is fetched
 * from a local BuyNowServer through a non-public method, how the partner, affiliate and proxy
 * settings store "none", how products are read from XML, how views and products convert, and which
 * restriction text a feature gets. Every test works on BuyNowInterface's static settings, so each
 * one sets what it relies on. The constructor resets them with Init first.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml;
using BelsaTra.License;
using BelsaTra.License.BuyNow;
using Xunit;

namespace VelraTix.Tests
{
    /// <summary>
    /// One class, so the tests that set BuyNowInterface's static settings run one after another.
    /// </summary>
    [Collection("BuyNowInterface statics")]
    public class BuyNowTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so Init runs before every test,
        /// not once for the class.
        /// </summary>
        public BuyNowTests()
        {
            // As the kernel does at start, before any view is set.
            BuyNowInterface.Init();
        }

        /// <summary>
        /// Binding to port 0 makes the system pick an unused loopback port. The probe is stopped
        /// again so that the server can bind the port it reports.
        /// </summary>
        internal static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// Gives lower-case hex, two digits a byte (0x0A becomes "0a"), over the Encoding.Default
        /// bytes of the text. This is the form the checksum parameter is compared in.
        /// </summary>
        private static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.Default.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        [Fact]
        public void RequestSendsViewVersionAndUserFirstEncodedAndSigned()
        {
            // The expected URL shows the order: view, version and uid from the constructor first,
            // then the added parameters in call order. Setting "version" again replaces
            // "1234.0715" in its place rather than adding a second one. "user 1&2" is form-encoded
            // to "user+1%262", and a null value becomes "empty=".
            var request = new BuyNowRequest("http://localhost/buynow", TormeraView.Mediaraptor, "1234.0715", "user 1&2");
            request.SetParam("lang", "de");
            request.SetParam("version", "9");
            request.SetParam("empty", null);

            string url = request.Uri.AbsoluteUri;
            // The checksum covers everything up to and including the last "&", so it is the MD5 of
            // this exact text.
            string signed = "http://localhost/buynow?view=3&version=9&uid=user+1%262&lang=de&empty=&";
            Assert.Equal(signed + "checksum=" + Md5(signed), url);
        }

        [Fact]
        public void OfferRequestCarriesTheSettingsAndIsAnsweredByTheServer()
        {
            using (var server = new BuyNowServer.BuyNowServer(FreePort()))
            {
                // These settings are read when GetBuyNowXML builds its request, so they must be
                // set before the call.
                BuyNowInterface.BuyNowBaseUrl = server.BaseUrl + "buynow";
                BuyNowInterface.ActiveTormeraView = TormeraView.Tunebite;
                // An empty partner id, the placeholder affiliate id and an unparseable proxy all
                // store "none", as the next test shows, so the request goes straight to the local
                // server.
                BuyNowInterface.PartnerId = "";
                BuyNowInterface.AffiliateId = "YOUR_DEFAULT_AFFILIATE_ID";
                BuyNowInterface.Proxy = "not a proxy address";
                var buyNowParams = new BuyNowParams { RestrictedFeature = (int)eTormeraFeatures.WebCatchAudioSites };
                buyNowParams.MinLicensesForRestrictedFeature.Add(new BuyNowParams.LicenseInfo(8, 2, "key"));

                // GetBuyNowXML is private and static, hence reflection with a null target. If it
                // is renamed, GetMethod returns null and the Invoke line throws.
                MethodInfo getXml = typeof(BuyNowInterface).GetMethod("GetBuyNowXML", BindingFlags.NonPublic | BindingFlags.Static);
                string xml = (string)getXml.Invoke(null, new object[] { buyNowParams });

                Assert.Contains("Feature 400 needs a licence, and none has been paid for.", xml);
                // ReadToFollowing stops on the first product element, and ReadSubtree keeps
                // FromXml from reading past its end tag.
                var reader = XmlReader.Create(new StringReader(xml));
                reader.ReadToFollowing("product");
                BuyNowProduct product = BuyNowProduct.FromXml(reader.ReadSubtree());
                Assert.Equal(TormeraProductId.Mediaraptor, product.ProductId);
                Assert.Equal(2, product.RegType);
                Assert.False(product.CanTry);

                // A request the server can't verify is refused.
                var forged = new WebClient();
                // A checksum of 0 can't match the parameters, so the server answers with an error
                // status, which WebClient turns into a WebException.
                Assert.Throws<WebException>(() => forged.DownloadString(server.BaseUrl + "buynow?view=1&checksum=0"));
            }
        }

        /// <summary>
        /// Reads a private static field of BuyNowInterface by name, so the tests can see what a
        /// setter actually stored.
        /// </summary>
        private static object Field(string name)
        {
            return typeof(BuyNowInterface).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        [Fact]
        public void PartnerAffiliateAndProxySettingsDropValuesThatMeanNone()
        {
            BuyNowInterface.PartnerId = "61000";
            Assert.True(BuyNowInterface.isVelmeDexPartner);
            Assert.Equal("61000", Field("partnerId"));
            BuyNowInterface.PartnerId = "";
            Assert.False(BuyNowInterface.isVelmeDexPartner);
            Assert.Null(Field("partnerId"));

            // Each of the three values means "no affiliate" and is stored as null.
            foreach (string none in new[] { "YOUR_DEFAULT_AFFILIATE_ID", "0", "" })
            {
                BuyNowInterface.AffiliateId = none;
                Assert.Null(Field("affiliateId"));
            }
            BuyNowInterface.AffiliateId = "77";
            Assert.Equal("77", Field("affiliateId"));

            // A parseable URI becomes a WebProxy with that address. Text that isn't a URI leaves
            // the field null and throws nothing.
            BuyNowInterface.Proxy = "http://127.0.0.1:3128";
            Assert.Equal(new Uri("http://127.0.0.1:3128"), ((WebProxy)Field("proxy")).Address);
            BuyNowInterface.Proxy = "::not a uri::";
            Assert.Null(Field("proxy"));
        }

        [Fact]
        public void ProductFromXmlReadsAttributesAndDescriptions()
        {
            // Covers the attributes, whitespace that is trimmed, an unknown element that is
            // skipped, and a furtherinfo element with a link.
            string xml = "<product id=\"12\" regType=\"3\" name=\"Moviebox\" origPrice=\"40\" reducedPrice=\"30\" shopUrl=\"http://shop\" shortname=\"MB\">" +
                         "<shortdesc> short </shortdesc><middesc>mid</middesc><unknown /><furtherinfo link=\"http://info\">More</furtherinfo></product>";
            BuyNowInterface.ActiveTormeraView = TormeraView.Moviebox;
            BuyNowProduct product = BuyNowProduct.FromXml(XmlReader.Create(new StringReader(xml)));

            Assert.Equal(TormeraProductId.Moviebox, product.ProductId);
            Assert.Equal(3, product.RegType);
            Assert.Equal("short", product.ShortDesc);
            // middesc fills LongDesc, and the second product shows that longdesc fills it too.
            Assert.Equal("mid", product.LongDesc);
            Assert.Equal("More", product.FurtherInfoLinkCaption);
            Assert.True(product.HasFurtherInfoLink);
            Assert.False(product.HasFurtherProductInfo);
            // The product of the active view can't be tried again.
            Assert.False(product.CanTry);
            // CanTry changes with the active view after parsing, so it is worked out each time it
            // is read, not stored by FromXml.
            BuyNowInterface.ActiveTormeraView = TormeraView.Light;
            Assert.True(product.CanTry);

            // allowTry="0" makes CanTry false although Light is still the active view. A
            // furtherinfo element without a link attribute fills FurtherInfo instead of the link
            // caption.
            product = BuyNowProduct.FromXml(XmlReader.Create(new StringReader("<product id=\"2\" allowTry=\"0\"><longdesc>long</longdesc><furtherinfo>plain</furtherinfo></product>")));
            Assert.False(product.CanTry);
            Assert.Equal("long", product.LongDesc);
            Assert.Equal("plain", product.FurtherInfo);
        }

        [Fact]
        public void ConvertsViewsAndProducts()
        {
            Assert.Equal("TormeraOne", BuyNowConvert.ToString(TormeraView.TormeraOne));
            Assert.Equal("Tormera Tunebite", BuyNowConvert.ToString(TormeraView.Tunebite));
            Assert.Equal("<undefined>", BuyNowConvert.ToString(TormeraView.Undefined));
            Assert.Equal(TormeraView.Mediaraptor, BuyNowConvert.ToTormeraView(TormeraProductId.Mediaraptor));
            Assert.Equal(TormeraView.Moviebox, BuyNowConvert.ToTormeraView(TormeraProductId.Moviebox));
            // A product id that maps to no view gives Undefined rather than throwing.
            Assert.Equal(TormeraView.Undefined, BuyNowConvert.ToTormeraView((TormeraProductId)5));
        }

        [Fact]
        public void RestrictionTextsComeFromTheViewOverTheCommonTable()
        {
            BuyNowInterface.PartnerId = "";
            // Light reads the common table. Tunebite's own texts come first, and the common table
            // is used for features it lacks.
            var common = new FeatureTexts(TormeraView.Light);
            var tunebite = new FeatureTexts(TormeraView.Tunebite);

            Assert.Equal("Welcome to Light.", common.GetFeatureRestrictionText(eTormeraFeatures.AppStart, 0, "Light"));
            Assert.Equal("Radio recording is not available in this version of Light.",
                common.GetFeatureRestrictionText(eTormeraFeatures.RadioRipping, 0, "Light"));
            // The level picks the column: 0 gives the trial text here, 2 the premium-access text.
            // The name argument is put into the text.
            Assert.Equal("The trial of TB has expired: WebCatchAudioSites needs a licence.",
                tunebite.GetFeatureRestrictionText(eTormeraFeatures.WebCatchAudioSites, 0, "TB"));
            // Level 4 has no column: the default text.
            Assert.Equal("MPEG-4 audio is not available in this version of TB.",
                tunebite.GetFeatureRestrictionText(eTormeraFeatures.CodecUseLicensedMPEG4AudioEncoder, 4, "TB"));
            Assert.Equal("The premium access of TB has expired: WebCatchOtherVideoSites needs a licence.",
                tunebite.GetFeatureRestrictionText(eTormeraFeatures.WebCatchOtherVideoSites, 2, "TB"));

            // A partner id replaces the AppStart text. It is cleared again afterwards so that no
            // partner setting is left behind.
            BuyNowInterface.PartnerId = "61000";
            Assert.Equal("Welcome to Contoso Media Suite Plus.", common.GetFeatureRestrictionText(eTormeraFeatures.AppStart, 0, "Light"));
            BuyNowInterface.PartnerId = "";
        }
    }
}

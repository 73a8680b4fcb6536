// Stand-in for the vendor's buy-now and feature-activation server, a billing service that is not
// rebuilt here. It listens on this machine only: the offer request (/buynow) is answered with the
// buy-now XML that BuyNowContent.ParseXML reads, made from the request's own parameters; every
// activation request (/activate) is answered as unpaid. A request whose checksum does not match is
// refused.
using System;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;

namespace BuyNowServer
{
    public class BuyNowServer : IDisposable
    {
        /// <summary>
        /// Product ids of the views, indexed by the view number sent as "view".
        /// </summary>
        private static readonly int[] ProductIdOfView = { 1, 2, 3, 8, 11, 12, 1 };

        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;

        public BuyNowServer(int port)
        {
            BaseUrl = "http://localhost:" + port + "/";
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public string BaseUrl { get; private set; }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8731;
            using (BuyNowServer server = new BuyNowServer(port))
            {
                Console.WriteLine("Buy-now server stand-in: " + server.BaseUrl + "buynow and " + server.BaseUrl + "activate. Enter ends it.");
                Console.ReadLine();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // closed
                }
                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpStatusCode status = HttpStatusCode.OK;
            string body;
            string rawUrl = context.Request.RawUrl;
            int checksumIdx = rawUrl.LastIndexOf("checksum=", StringComparison.Ordinal);
            // The client signs everything before "checksum=": base URL, "?" and the encoded pairs.
            if (checksumIdx < 0 || Checksum(context.Request.Url.GetLeftPart(UriPartial.Authority) + rawUrl.Substring(0, checksumIdx)) != rawUrl.Substring(checksumIdx + 9))
            {
                status = HttpStatusCode.Forbidden;
                body = "bad checksum";
            }
            else if (context.Request.Url.AbsolutePath == "/buynow")
            {
                body = OfferXml(context.Request.QueryString);
            }
            else if (context.Request.Url.AbsolutePath == "/activate")
            {
                status = HttpStatusCode.PaymentRequired;
                body = "unpaid";
            }
            else
            {
                status = HttpStatusCode.NotFound;
                body = "not found";
            }

            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = (int)status;
            context.Response.ContentType = status == HttpStatusCode.OK ? "text/xml; charset=utf-8" : "text/plain";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static string Checksum(string url)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.Default.GetBytes(url)))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// One product: the one named by "minRegType" ("productId,regType") when it is sent, else
        /// the product of the active view. Nothing has been paid, so it can be bought, not tried.
        /// </summary>
        private string OfferXml(System.Collections.Specialized.NameValueCollection query)
        {
            string feature = query["restrictedFeature"] ?? "";
            int view;
            int.TryParse(query["view"], out view);
            string productId = view >= 0 && view < ProductIdOfView.Length ? ProductIdOfView[view].ToString() : "1";
            string regType = "1";
            string[] minRegType = (query["minRegType"] ?? "").Split(',');
            if (minRegType.Length == 2)
            {
                productId = minRegType[0];
                regType = minRegType[1];
            }
            string shopUrl = BaseUrl + "shop?product=" + productId + "&uid=" + HttpUtility.UrlEncode(query["uid"] ?? "");

            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
                "<buynow>\n" +
                "  <reason><textblock headline=\"" + Esc("Feature " + feature) + "\">" +
                     Esc("Feature " + feature + " needs a licence, and none has been paid for.") + "</textblock></reason>\n" +
                "  <products>\n" +
                "    <product id=\"" + Esc(productId) + "\" regType=\"" + Esc(regType) + "\" name=\"" + Esc("Product " + productId) +
                     "\" allowTry=\"0\" shopUrl=\"" + Esc(shopUrl) + "\" shortname=\"" + Esc("P" + productId) + "\">" +
                     "<shortdesc>" + Esc("Licence for feature " + feature) + "</shortdesc></product>\n" +
                "  </products>\n" +
                "  <dialoginfo dialogId=\"" + Esc("feature-" + feature) + "\" />\n" +
                "</buynow>\n";
        }

        private static string Esc(string text)
        {
            return SecurityElement.Escape(text);
        }
    }
}

/*
 * Holds the text, image, product list and embedded-page settings for a purchase dialog, filled in
 * from an XML document. The constructor sets localized defaults. ParseXML then walks the root
 * buynow element once, hands each known child to a helper that overwrites the matching fields, and
 * skips unknown children. Products are kept in document order, and MainProducts and SubProducts
 * split them for display.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Text.RegularExpressions;

namespace BelsaTra.License.BuyNow
{
    class BuyNowContent
    {
        #region Properties

        #region BuyNow

        private string buyNowReasonCaption;
        public string BuyNowReasonCaption { get { return buyNowReasonCaption; } }

        private string buyNowReasonText;
        public string BuyNowReasonText { get { return buyNowReasonText; } set { buyNowReasonText = value; } }

        #endregion

        #region Special Offer

        private string specialOfferCaption;
        public string SpecialOfferCaption { get { return specialOfferCaption;} }

        private string specialOfferText;
        public string SpecialOfferText { get { return specialOfferText; } }

        public ImageSource SpecialOfferImage { get; set; }

        #endregion

        #region SubItems

        public string SubProductPopupText { get; private set; }

        #endregion

        #region Products

        private List<BuyNowProduct> products;
        public List<BuyNowProduct> Products { get { return products; } }

        #endregion

        #region WebPage

        /// <summary>
        /// These are set only from the custom element. When the XML has none, they remain null and
        /// 0x0.
        /// </summary>
        Uri webPageRedirectUri;
        public Uri WebPageRedirectUri { get { return webPageRedirectUri; } }
        System.Drawing.Size webPageSize;
        public System.Drawing.Size WebPageSize { get { return webPageSize; } }

        #endregion

        public string ErrorCode { get; set; }

        public string DialogId { get; private set; } 
            
        #endregion

        public bool IsProductListEmpty { get { return products.Count == 0; } }
        public bool HasSubProducts { get { return products.Count > 3; } }

        /// <summary>
        /// More than three products switch the dialog to one main product plus a list of the rest.
        /// For example, five products put the first one here and the other four in SubProducts.
        /// Three products put all three here, and SubProducts returns null.
        /// </summary>
        public List<BuyNowProduct> MainProducts
        {
            get
            {
                if (products.Count > 3)
                    return products.GetRange(0, 1);
                return products;
            }
        }

        public List<BuyNowProduct> SubProducts
        {
            get
            {
                if (products.Count > 3)
                    return products.GetRange(1, products.Count - 1);
                return null;
            }
        }

        /// <summary>
        /// These defaults stay in effect for any piece the XML leaves out. The exception is the
        /// popup text, which ParseXmlProducts overwrites even when its attribute is absent.
        /// </summary>
        public BuyNowContent()
        {
            SubProductPopupText = global::BuyNow.Properties.Resources.BuyNow_DefaultSubProductPopupText;
            specialOfferCaption = global::BuyNow.Properties.Resources.BuyNow_DefaultSpecialOfferCaption;
            specialOfferText = global::BuyNow.Properties.Resources.BuyNow_DefaultSpecialOfferText;
            SpecialOfferImage = null;
            products = new List<BuyNowProduct>();
        }

        public void ParseXML(string xml)
        {
            // Clearing first lets the same instance be parsed again without duplicating products.
            // The other fields keep their earlier values unless the new XML replaces them.
            products.Clear();
            var s = new XmlReaderSettings();
            s.IgnoreComments = true;
            s.IgnoreWhitespace = true;
            s.CheckCharacters = true;
            XmlReader reader = XmlReader.Create(new StringReader(xml), s);
            // Input that does not start with an XML declaration is ignored. The product list is
            // left empty, and the default image step is never reached.
            if (!reader.Read() || reader.NodeType != XmlNodeType.XmlDeclaration)
                return;
            reader.ReadStartElement("buynow");
            // The loop stops at the first non-element node, normally the end tag of buynow, which
            // the call after the loop consumes.
            while (reader.NodeType == XmlNodeType.Element)
            {
                if (reader.Name == "reason")
                {
                    reader.ReadStartElement("reason");
                    ParseXmlTextBlock(reader, ref buyNowReasonCaption, ref buyNowReasonText);
                    reader.ReadEndElement();
                }
                else if (reader.Name == "specialoffer")
                {
                    ParseXmlSpecialOffer(reader.ReadSubtree());
                    reader.ReadEndElement();
                }
                else if (reader.Name == "products")
                {
                    ParseXmlProducts(reader.ReadSubtree());
                    reader.ReadEndElement();
                }
                else if (reader.Name == "custom")
                {
                    // The custom and dialog-info helpers read only the start tag's attributes, so
                    // Skip moves the outer reader past the rest of the element.
                    ParseXmlCustom(reader.ReadSubtree());
                    reader.Skip();
                }
                else if (reader.Name == "dialoginfo")
                {
                    ParseXmlDialogInfo(reader.ReadSubtree());
                    reader.Skip();
                }
                else
                {
                    reader.Skip();
                }
            }
            reader.ReadEndElement();
            // This runs only after a full parse with no image from the XML. The resource bitmap is
            // converted to a WPF image source through its GDI handle.
            if (SpecialOfferImage == null) {
                SpecialOfferImage = Imaging.CreateBitmapSourceFromHBitmap(global::BuyNow.Properties.Resources.DefaultSpecialOffer.GetHbitmap(),
                    IntPtr.Zero, System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
        }

        private void ParseXmlSpecialOffer(XmlReader reader)
        {
            reader.ReadStartElement("specialoffer");
            while (reader.NodeType == XmlNodeType.Element)
            {
                if (reader.Name == "image")
                {
                    string url = reader.GetAttribute("url");
                    // A missing or malformed url attribute makes the Uri constructor throw. The
                    // error is swallowed and the previous image, possibly null, is kept, so the
                    // default can still replace it later.
                    try
                    {
                        BitmapImage bi = new BitmapImage();
                        bi.BeginInit();
                        bi.UriSource = new Uri(url);
                        bi.EndInit();
                        SpecialOfferImage = bi;
                    }
                    catch (Exception) { }
                    reader.ReadStartElement("image");
                }
                else if (reader.Name == "textblock")
                    ParseXmlTextBlock(reader, ref specialOfferCaption, ref specialOfferText);
                else
                    reader.Skip();
            }
            reader.ReadEndElement();
        }

        private void ParseXmlProducts(XmlReader reader)
        {
            reader.Read();
            // An absent attribute yields null here, which replaces the localized default.
            SubProductPopupText = reader.GetAttribute("subProductPopupText");
            reader.ReadStartElement("products");
            while (reader.NodeType == XmlNodeType.Element)
            {
                if (reader.Name == "product")
                {
                    // Each product gets its own subtree reader, which is disposed before the outer
                    // reader consumes the product's end tag.
                    using (XmlReader product = reader.ReadSubtree())
                    {
                        BuyNowProduct bnProduct = BuyNowProduct.FromXml(product);
                        products.Add(bnProduct);
                    }
                    reader.ReadEndElement();
                }
                else
                    reader.Skip();
            }
            reader.ReadEndElement();
        }

        private void ParseXmlTextBlock(XmlReader reader, ref string headline, ref string text)
        {
            // A missing headline attribute sets the caption to null. The text is the element's
            // content with surrounding whitespace trimmed.
            headline = reader.GetAttribute("headline");
            reader.ReadStartElement("textblock");
            text = reader.ReadContentAsString().Trim();
            reader.ReadEndElement();
        }

        private void ParseXmlCustom(System.Xml.XmlReader reader)
        {
            reader.Read();
            webPageRedirectUri = new Uri(reader.GetAttribute("src"));
            string sizeString = reader.GetAttribute("size");
            // For example, a size of 800x600 (or 800X600, as case is ignored) gives width 800 and
            // height 600. A value without that pattern leaves the groups empty, and
            // Convert.ToInt32 then throws a FormatException.
            Match sizeMatch = Regex.Match(sizeString, "(?<width>\\d+)x(?<height>\\d+)", RegexOptions.IgnoreCase);
            webPageSize.Width = Convert.ToInt32(sizeMatch.Groups["width"].Value);
            webPageSize.Height = Convert.ToInt32(sizeMatch.Groups["height"].Value);
        }

        private void ParseXmlDialogInfo(XmlReader reader)
        {
            reader.Read();
            DialogId = reader.GetAttribute("dialogId");
        }
    }
}

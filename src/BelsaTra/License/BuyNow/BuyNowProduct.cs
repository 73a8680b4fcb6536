/*
 * Describes one purchasable product read from a product element. Attributes give its id, prices,
 * shop address and try flag, and child elements give its descriptions. FromXml builds an instance
 * from a reader positioned before that element. CanTry also depends on the currently active view.
 */
using System;
using System.Xml;

namespace BelsaTra.License.BuyNow
{
    class BuyNowProduct
    {
        public int RegType { get; private set; }
        public string Name { get; private set; }

        TormeraProductId productId = TormeraProductId.Undefined;
        public TormeraProductId ProductId { get { return productId; } }

        public string ShortDesc { get; private set; }
        public string MidDesc { get; private set; }
        string longDesc;
        /// <summary>
        /// This falls back to the medium description when no longdesc element was read.
        /// </summary>
        public string LongDesc { get { if (longDesc == null) return MidDesc; else return longDesc; } private set { longDesc = value; } }
        public string FurtherInfo { get; private set; }
        public string FurtherInfoLinkUrl { get; private set; }
        public string FurtherInfoLinkCaption { get; private set; }
        public string OrigPrice { get; private set; }
        public string ReducedPrice { get; private set; }
        public string ShopUrl { get; private set; }
        public string ProductShortName { get; private set; }

        bool allowTry = true;
        /// <summary>
        /// True only if the XML allowed trying and the product's mapped view is not already the
        /// active one.
        /// </summary>
        public bool CanTry { get { return allowTry && (BuyNowConvert.ToTormeraView(productId) != BuyNowInterface.ActiveTormeraView); } }

        public bool HasFurtherProductInfo { get { return (string.IsNullOrEmpty(this.FurtherInfo) == false); } }
        public bool HasFurtherInfoLink { get { return (string.IsNullOrEmpty(this.FurtherInfoLinkUrl) == false); } }

        public static BuyNowProduct FromXml(XmlReader reader)
        {
            reader.Read();
            BuyNowProduct product = new BuyNowProduct();
            // A missing id or regType attribute becomes 0, since Convert.ToInt32 returns 0 for a
            // null string.
            int nProductId = Convert.ToInt32(reader.GetAttribute("id"));
            product.productId = (TormeraProductId)Enum.ToObject(typeof(TormeraProductId), nProductId);
            product.RegType = Convert.ToInt32(reader.GetAttribute("regType"));
            product.Name = reader.GetAttribute("name");
            product.OrigPrice = reader.GetAttribute("origPrice");
            product.ReducedPrice = reader.GetAttribute("reducedPrice");
            // Only the exact value "0" disables trying; a missing attribute leaves it enabled.
            product.allowTry = (reader.GetAttribute("allowTry") != "0");
            product.ShopUrl = reader.GetAttribute("shopUrl");
            product.ProductShortName = reader.GetAttribute("shortname");
            // The first pass lands on the product element itself, which falls to the last branch,
            // so Read steps into its children. Each ReadElementContentAsString moves past its
            // element. The loop ends at the first non-element node, normally the product's end
            // tag.
            while (reader.NodeType == XmlNodeType.Element)
            {
                if (reader.Name == "shortdesc")
                    product.ShortDesc = reader.ReadElementContentAsString().Trim();
                else if (reader.Name == "middesc")
                    product.MidDesc = reader.ReadElementContentAsString().Trim();
                else if (reader.Name == "longdesc")
                    product.LongDesc = reader.ReadElementContentAsString().Trim();
                else if (reader.Name == "furtherinfo")
                {
                    // With a link attribute, the element text becomes the link caption. Without
                    // one, it becomes plain further-info text.
                    product.FurtherInfoLinkUrl = reader.GetAttribute("link");
                    if (!string.IsNullOrEmpty(product.FurtherInfoLinkUrl))
                    {
                        product.FurtherInfoLinkCaption = reader.ReadElementContentAsString().Trim();
                    }
                    else
                    {
                        product.FurtherInfo = reader.ReadElementContentAsString().Trim();
                    }
                }
                else
                    reader.Read();
            }
            return product;
        }
    }
}

/*
 * Holds the settings for a buy-now call as public fields: a restricted feature id, the
 * registration level tied to it, a list of license entries, and a parent window handle stored as a
 * long.
 */
using System.Collections.Generic;

namespace BelsaTra.License.BuyNow
{
    public class BuyNowParams
    {
        /// <summary>
        /// Stays at -1 unless a caller sets a feature, so -1 marks the case where no feature was
        /// given.
        /// </summary>
        public int RestrictedFeature = -1;
        public int RegistrationLevelForRestrictedFeature;
        public List<LicenseInfo> MinLicensesForRestrictedFeature = new List<LicenseInfo>();

        public long HwndParent;

        /// <summary>
        /// Immutable entry: its three values are set once by the constructor and only have private
        /// setters.
        /// </summary>
        public class LicenseInfo
        {
            public LicenseInfo(int productId, int regType, string licenseString)
            {
                ProductId = productId;
                RegType = regType;
                LicenseString = licenseString;
            }
            public int ProductId { get; private set; }
            public int RegType { get; private set; }
            public string LicenseString  { get; private set; }
        }
    }
}

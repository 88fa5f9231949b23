/*
 * One product line of an upgrade: a license feature and how many of it to buy.
 */
using TORLATIX.Licensing.WebModels.Enums;
using System.Linq;
using Newtonsoft.Json;

namespace Web.Business.Models
{
    public class LicenseUpgradeProductBindingModel
    {
        /// <summary>
        /// IsFlex is true for either of these two features.
        /// </summary>
        readonly LicenseFeature[] AccountUpgradeFeatures = { LicenseFeature.FLEX_PRO, LicenseFeature.ENTERPRISE };
        public LicenseFeature Feature { get; set; }

        public int Count { get; set; }
        
        [JsonIgnore]
        public bool IsFlex => AccountUpgradeFeatures.Contains(Feature);
    }
}

/*
 * Describes one license offer that can be bought: its price and item ids, type, name, description,
 * feature set, price variants, currency, price, optional period in months and total storage, plus
 * flags for disabled, current and subscription offers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Licensing.WebModels.Enums;

namespace TORLATIX.Licensing.WebModels
{
    public class LicenseToBuyBindingModel
    {
        public Guid LicensePriceId { get; set; }

        public Guid LicenseItemId { get; set; }

        public LicenseType Type { get; set; }

        public String Name { get; set; }

        public String Description { get; set; }

        public LicenseFeature LicenseFeature { get; set; }

        public IEnumerable<LicensePriceVariantModel> PriceVariants { get; set; }

        public String Currency { get; set; }

        public Decimal Price { get; set; }

        public Int32? PeriodInMonths { get; set; }

        public Int64 SpaceTotalInBytes { get; set; }

        public Boolean IsDisabled { get; set; }

        public Boolean IsCurrentLicense { get; set; }
        
        public Boolean IsSubscription { get; set; }

        /// <summary>
        /// PriceVariants starts as an empty sequence, so callers can enumerate it without a null
        /// check unless it is later set to null.
        /// </summary>
        public LicenseToBuyBindingModel()
        {
            PriceVariants = Enumerable.Empty<LicensePriceVariantModel>();
        }
    }
}

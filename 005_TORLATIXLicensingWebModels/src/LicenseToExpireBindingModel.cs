/*
 * Holds two small request shapes: a company and license id pair, and a JWT string paired with an
 * order number.
 */
using System;

namespace TORLATIX.Licensing.WebModels
{
    public class LicenseToExpireBindingModel
    {
        public Guid CompanyId { get; set; }

        public Guid LicenseId { get; set; }
    }

    public class LicenseUpgradeJwtTokenModel
    {
        public string JwtToken { get; set; }

        public string OrderNumber { get; set; }
    }
}

/*
 * A command payload setting how much of one product type a company has used.
 */
using System;

namespace TORLATIX.Licensing.WebModels
{
    public class UpdateCompanyProductsUsageCommand
    {
        public LicenseProductType ProductType { get; set; }
        public Guid CompanyId { get; set; }
        public long Used { get; set; }
    }
}

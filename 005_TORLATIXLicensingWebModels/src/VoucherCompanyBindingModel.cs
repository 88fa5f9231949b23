/*
 * Links a voucher to a company and records the user name.
 */
using System;

namespace TORLATIX.Licensing.WebModels
{
    public class VoucherCompanyBindingModel
    {
        public Guid VoucherID { get; set; }
        public Guid CompanyID { get; set; }
        public String UserName { get; set; }
    }
}

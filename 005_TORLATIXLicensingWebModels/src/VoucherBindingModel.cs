/*
 * Describes a voucher by its id, code and license type, with an optional company id and an
 * optional expiry, either of which may be null.
 */
using System;
using TORLATIX.Licensing.WebModels.Enums;

namespace TORLATIX.Licensing.WebModels
{
    public class VoucherBindingModel
    {
        public Guid VoucherID { get; set; }
        public String Code { get; set; }
        public LicenseType LicenseType { get; set; }
        public Guid LicenseTypeId { get; set; }
        public Guid? CompanyID { get; set; }
        public DateTime? Expired { get; set; }

    }
}

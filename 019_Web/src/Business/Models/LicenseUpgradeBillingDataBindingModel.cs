/*
 * Holds the billing data for a license upgrade. It has the same company address and contact
 * fields, with the same limits, as the plain billing model. It adds a VAT treatment and an
 * optional VAT ID, and it is the type of BillingData on the license upgrade request.
 */
using TORLATIX.Licensing.WebModels.Enums;
using System.ComponentModel.DataAnnotations;

namespace Web.Business.Models
{
    public class LicenseUpgradeBillingDataBindingModel
    {
        /// <summary>
        /// Required only rejects null, and a non-nullable enum is never null, so this attribute
        /// alone does not catch an omitted value.
        /// </summary>
        [Required(ErrorMessage = "Vat Treatment is required.")]
        public VatTreatmentType VatTreatment { get; set; }

        /// <summary>
        /// VatId has only a length limit, so it may be null or empty whatever VatTreatment holds;
        /// nothing here ties the two together.
        /// </summary>
        [StringLength(50, ErrorMessage = "VAT ID maximum length is {1} characters.")]
        public string VatId { get; set; }

        [Required(ErrorMessage = "Company Name is required.")]
        [StringLength(50, ErrorMessage = "Company Name maximum length is {1} characters.")]
        public string Name { get; set; }

        [Required(ErrorMessage = "Company Street is required.")]
        [StringLength(255, ErrorMessage = "Company Street maximum length is {1} characters.")]
        public string Street { get; set; }

        [Required(ErrorMessage = "Company ZipCode is required.")]
        [StringLength(50, ErrorMessage = "Company Zip Code maximum length is {1} characters.")]
        public string ZipCode { get; set; }

        [Required(ErrorMessage = "Company Location is required.")]
        [StringLength(255, ErrorMessage = "Company Location maximum length is {1} characters.")]
        public string Location { get; set; }

        [Required(ErrorMessage = "Company Country is required.")]
        [StringLength(255, ErrorMessage = "Company Country maximum length is {1} characters.")]
        public string Country { get; set; }

        [StringLength(50, ErrorMessage = "Company Phone maximum length is {1} characters.")]
        public string Phone { get; set; }

        [Required(ErrorMessage = "Company Email is required.")]
        [EmailAddress(ErrorMessage = "Company Email must be a valid email address.")]
        [StringLength(255, ErrorMessage = "Company Email maximum length is {1} characters.")]
        public string Email { get; set; }
    }
}

/*
 * Validation rules for full billing data: a VAT treatment and VAT id, plus the same address and
 * contact fields, length limits and message keys as BillingAddressBindingModel. Messages come from
 * BillingDataBindingModelTranslations under keys such as "ZipCode_Required", formed from the
 * property and attribute names, so a renamed property needs a matching resource entry. The two
 * classes repeat their attributes instead of sharing them, so a limit changed in one class is not
 * changed in the other.
 */
using System.ComponentModel.DataAnnotations;
using TORLATIX.Core.Contracts;
using TORLATIX.Licensing.WebModels.Enums;
using TORLATIX.Licensing.WebModels.Translations;

namespace TORLATIX.Licensing.WebModels
{
    public class BillingDataBindingModel
    {
        [Required(ErrorMessageResourceType = typeof(BillingDataBindingModelTranslations), ErrorMessageResourceName = nameof(VatTreatment) + "_" + nameof(Required))]
        public VatTreatmentType VatTreatment { get; set; }

        /// <summary>
        /// VatId has no Required attribute: it may be null or empty, and only lengths above 50
        /// characters are rejected.
        /// </summary>
        [StringLength(50, ErrorMessageResourceType = typeof(BillingDataBindingModelTranslations), ErrorMessageResourceName = nameof(VatId) + "_" + nameof(StringLength))]
        public string VatId { get; set; }

        /// <summary>
        /// Name is capped at 50 characters, while Street, Location, Country and Email allow 255 and
        /// ZipCode and Phone allow 50.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(BillingDataBindingModelTranslations), ErrorMessageResourceName = nameof(Name) + "_" + nameof(Required))]
        [StringLength(50, ErrorMessageResourceType = typeof(BillingDataBindingModelTranslations), ErrorMessageResourceName = nameof(Name) + "_" + nameof(StringLength))]
        public string Name { get; set; }

        [Required(ErrorMessageResourceType = typeof(BillingDataBindingModelTranslations), ErrorMessageResourceName = nameof(Street) + "_" + nameof(Required))]
        [StringLength(255, ErrorMessageResourceType = typeof(BillingDataBindingModelTranslations), ErrorMessageResourceName = nameof(Street) + "_" + nameof(StringLength))]
        public string Street { get; set; }

        [Required(ErrorMessageResourceType = typeof(BillingDataBindingModelTranslations), ErrorMessageResourceName = nameof(ZipCode) + "_" + nameof(Required))]
        [StringLength(50, ErrorMessageResourceType = typeof(BillingDataBindingModelTranslations), ErrorMessageResourceName = nameof (ZipCode) + "_" + nameof(StringLength))]
        public string ZipCode { get; set; }

        [Required(ErrorMessageResourceType = typeof(BillingDataBindingModelTranslations), ErrorMessageResourceName = nameof(Location) + "_" + nameof(Required))]
        [StringLength(255, ErrorMessageResourceType = typeof(BillingDataBindingModelTranslations), ErrorMessageResourceName = nameof(Location) + "_" + nameof(StringLength))]
        public string Location { get; set; }

        [Required(ErrorMessageResourceType = typeof(BillingDataBindingModelTranslations), ErrorMessageResourceName = nameof(Country) + "_" + nameof(Required))]
        [StringLength(255, ErrorMessageResourceType = typeof(BillingDataBindingModelTranslations), ErrorMessageResourceName = nameof (Country) + "_" + nameof(StringLength))]
        public string Country { get; set; }

        /// <summary>
        /// Optional: null passes because StringLength ignores null values.
        /// </summary>
        [StringLength(50, ErrorMessageResourceType = typeof(BillingDataBindingModelTranslations), ErrorMessageResourceName = nameof(Phone) + "_" + nameof(StringLength))]
        public string Phone { get; set; }

        /// <summary>
        /// Required makes the email mandatory, since EmailAddress and StringLength both accept
        /// null.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(BillingDataBindingModelTranslations), ErrorMessageResourceName = nameof(Email) + "_" + nameof(Required))]
        [EmailAddress(ErrorMessageResourceType = typeof(BillingDataBindingModelTranslations), ErrorMessageResourceName = nameof(Email) + "_" + nameof(EmailAddress))]
        [StringLength(255, ErrorMessageResourceType = typeof(BillingDataBindingModelTranslations), ErrorMessageResourceName = nameof(Email) + "_" + nameof(StringLength))]        
        public string Email { get; set; }
    }
}

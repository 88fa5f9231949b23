/*
 * Declares validation rules for a billing address sent by a client, using data-annotation
 * attributes whose error messages come from BillingDataBindingModelTranslations. Each message key
 * is built from the property name, an underscore and the attribute name, so a StringLength failure
 * on Street looks up "Street_StringLength". Renaming a property therefore changes its keys, and
 * the resource entries must be renamed to match.
 */
using System.ComponentModel.DataAnnotations;
using TORLATIX.Core.Contracts;
using TORLATIX.Licensing.WebModels.Translations;

namespace TORLATIX.Licensing.WebModels
{
	public class BillingAddressBindingModel
	{
        /// <summary>
        /// Required rejects null, empty and whitespace-only strings, while StringLength only caps
        /// the length at 50 characters and lets null through, so both are needed to demand a
        /// non-empty name.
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
        /// Phone is optional: with no Required attribute a null value passes, and only values over
        /// 50 characters fail.
        /// </summary>
        [StringLength(50, ErrorMessageResourceType = typeof(BillingDataBindingModelTranslations), ErrorMessageResourceName = nameof(Phone) + "_" + nameof(StringLength))]
        public string Phone { get; set; }

        /// <summary>
        /// EmailAddress, like StringLength, lets null through, so Required alone is what makes the
        /// email mandatory.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(BillingDataBindingModelTranslations), ErrorMessageResourceName = nameof(Email) + "_" + nameof(Required))]
        [EmailAddress(ErrorMessageResourceType = typeof(BillingDataBindingModelTranslations), ErrorMessageResourceName = nameof(Email) + "_" + nameof(EmailAddress))]
        [StringLength(255, ErrorMessageResourceType = typeof(BillingDataBindingModelTranslations), ErrorMessageResourceName = nameof(Email) + "_" + nameof(StringLength))]
        public string Email { get; set; }
    }
}

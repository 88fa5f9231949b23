/*
 * Validation rules for a company's identity and address, with messages from
 * LicenseBindingModelTranslations. The four address fields are optional and only length-limited,
 * while the name and email are required. Keys for the company fields are written as literals such
 * as "Name_StringLength" rather than built from the property names, so they match the keys
 * LicenseBindingModel uses for the same fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using TORLATIX.Core.Contracts;
using TORLATIX.Licensing.WebModels.Translations;

namespace TORLATIX.Licensing.WebModels
{
    public class CompanyAddressModel
    {
        /// <summary>
        /// Null passes StringLength, so an address may be sent empty or partly filled; only values
        /// longer than 255 characters (50 for ZipCode) fail.
        /// </summary>
        [StringLength(255, ErrorMessageResourceType = typeof(LicenseBindingModelTranslations), ErrorMessageResourceName = nameof(Location) + "_" + nameof(StringLength))]
        public string Location { get; set; }

        [StringLength(255, ErrorMessageResourceType = typeof(LicenseBindingModelTranslations), ErrorMessageResourceName = nameof(Country) + "_" + nameof(StringLength))]
        public string Country { get; set; }

        [StringLength(255, ErrorMessageResourceType = typeof(LicenseBindingModelTranslations), ErrorMessageResourceName = nameof(Street) + "_" + nameof(StringLength))]
        public string Street { get; set; }

        [StringLength(50, ErrorMessageResourceType = typeof(LicenseBindingModelTranslations), ErrorMessageResourceName = nameof(ZipCode) + "_" + nameof(StringLength))]
        public string ZipCode { get; set; }

        [Required(ErrorMessageResourceType = typeof(LicenseBindingModelTranslations), ErrorMessageResourceName = "Id_" + nameof(Required))]
        public Guid CompanyId { get; set; }

        [Required(ErrorMessageResourceType = typeof(LicenseBindingModelTranslations), ErrorMessageResourceName = "Name_" + nameof(Required))]
        [StringLength(255, ErrorMessageResourceType = typeof(LicenseBindingModelTranslations), ErrorMessageResourceName = "Name_" + nameof(StringLength))]
        public string CompanyName { get; set; }

        /// <summary>
        /// Requires a value of at most 255 characters in email format; the key prefix is "Email_"
        /// even though the property is named CompanyEmail.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(LicenseBindingModelTranslations), ErrorMessageResourceName = "Email_" + nameof(Required))]
        [StringLength(255, ErrorMessageResourceType = typeof(LicenseBindingModelTranslations), ErrorMessageResourceName = "Email_" + nameof(StringLength))]
        [EmailAddress(ErrorMessageResourceType = typeof(LicenseBindingModelTranslations), ErrorMessageResourceName = "Email_" + nameof(EmailAddress))]
        public string CompanyEmail { get; set; }
    }
}

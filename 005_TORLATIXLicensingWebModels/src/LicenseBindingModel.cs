/*
 * Validation rules for a license request for a company: the id, name and email are checked, with
 * messages from LicenseBindingModelTranslations, while the license type, item id, region and user
 * name carry no checks.
 */
using System;
using System.ComponentModel.DataAnnotations;
using TORLATIX.Core.Contracts;
using TORLATIX.Licensing.WebModels.Enums;
using TORLATIX.Licensing.WebModels.Translations;

namespace TORLATIX.Licensing.WebModels
{
    public class LicenseBindingModel
    {
        [Required(
             ErrorMessageResourceType = typeof(LicenseBindingModelTranslations),
             ErrorMessageResourceName = "Id_" + nameof(Required)
         )]
        public Guid CompanyId { get; set; }

        /// <summary>
        /// The key prefixes are written as "Name_" and "Email_" rather than taken from CompanyName
        /// and CompanyEmail, so they resolve to the same resource entries that CompanyAddressModel
        /// uses.
        /// </summary>
        [Required(
             ErrorMessageResourceType = typeof(LicenseBindingModelTranslations),
             ErrorMessageResourceName = "Name_" + nameof(Required)
         )]
        [StringLength(
             255,
             ErrorMessageResourceType = typeof(LicenseBindingModelTranslations),
             ErrorMessageResourceName = "Name_" + nameof(StringLength)
         )]
        public string CompanyName { get; set; }

        [Required(
             ErrorMessageResourceType = typeof(LicenseBindingModelTranslations),
             ErrorMessageResourceName = "Email_" + nameof(Required)
         )]
        [StringLength(
             255,
             ErrorMessageResourceType = typeof(LicenseBindingModelTranslations),
             ErrorMessageResourceName = "Email_" + nameof(StringLength)
         )]
        [EmailAddress(
             ErrorMessageResourceType = typeof(LicenseBindingModelTranslations),
             ErrorMessageResourceName = "Email_" + nameof(EmailAddress)
         )]
        public string CompanyEmail { get; set; }

        /// <summary>
        /// No attributes: these four values bind as sent and are not checked, and an unset
        /// LicenseItemId stays Guid.Empty.
        /// </summary>
        public LicenseType LicenseType { get; set; }
        public Guid LicenseItemId { get; set; }
        public string AmazonRegion { get; set; }
        public string UserName { get; set; }
    }
}

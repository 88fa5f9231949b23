/*
 * Identifies the company and the payment to confirm, with error messages from
 * LicensePaymentConfirmBindingModelTranslations.
 */
using System;
using System.ComponentModel.DataAnnotations;
using TORLATIX.Core.Contracts;
using TORLATIX.Licensing.WebModels.Translations;

namespace TORLATIX.Licensing.WebModels
{
    public class LicensePaymentConfirmBindingModel
    {
        [Required(
             ErrorMessageResourceType = typeof(LicensePaymentConfirmBindingModelTranslations),
             ErrorMessageResourceName = nameof(CompanyId) + "_" + nameof(Required)
         )]
        public Guid CompanyId { get; set; }

        /// <summary>
        /// The message key here is the literal "SubscriptionId_Required", not one built from
        /// PaymentId, so the resources must hold an entry under that name.
        /// </summary>
        [Required(
            ErrorMessageResourceType = typeof(LicensePaymentConfirmBindingModelTranslations),
            ErrorMessageResourceName = "SubscriptionId_" + nameof(Required)
         )]
        public Guid PaymentId { get; set; }
    }
}

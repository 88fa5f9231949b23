/*
 * Identifies a company and a payment to cancel; only CompanyId carries an attribute, with the
 * message key "CompanyId_Required" in LicensePaymentCancelBindingModelTranslations.
 */
using System;
using System.ComponentModel.DataAnnotations;
using TORLATIX.Core.Contracts;
using TORLATIX.Licensing.WebModels.Translations;

namespace TORLATIX.Licensing.WebModels
{
    public class LicensePaymentCancelBindingModel
    {
        [Required(
             ErrorMessageResourceType = typeof(LicensePaymentCancelBindingModelTranslations),
             ErrorMessageResourceName = nameof(CompanyId) + "_" + nameof(Required)
         )]
        public Guid CompanyId { get; set; }

        public Guid PaymentId { get; set; }
    }
}

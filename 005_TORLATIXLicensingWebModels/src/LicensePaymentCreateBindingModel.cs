/*
 * Request data for creating a payment. The company, currency and payment type carry Required
 * attributes with keys from LicensePaymentCreateBindingModelTranslations, alongside the ordered
 * items, billing data, payment country, and return and cancel addresses.
 */
using System;
using System.ComponentModel.DataAnnotations;
using TORLATIX.Core.Contracts;
using TORLATIX.Licensing.WebModels.Enums;
using TORLATIX.Licensing.WebModels.Translations;

namespace TORLATIX.Licensing.WebModels
{
    public class LicensePaymentCreateBindingModel
    {
        [Required(
             ErrorMessageResourceType = typeof(LicensePaymentCreateBindingModelTranslations),
             ErrorMessageResourceName = nameof(CompanyId) + "_" + nameof(Required)
         )]
        public Guid CompanyId { get; set; }

        [Required(
             ErrorMessageResourceType = typeof(LicensePaymentCreateBindingModelTranslations),
             ErrorMessageResourceName = nameof(Currency) + "_" + nameof(Required)
         )]
        public string Currency { get; set; }

        [Required(
             ErrorMessageResourceType = typeof(LicensePaymentCreateBindingModelTranslations),
             ErrorMessageResourceName = nameof(PaymentType) + "_" + nameof(Required)
         )]
        public WebPaymentType PaymentType { get; set; }

        /// <summary>
        /// Each item carries its own Range rule for Quantity, and BillingData carries its own field
        /// rules; whether those nested rules run depends on the validator in use, since
        /// Validator.TryValidateObject does not descend into child objects.
        /// </summary>
        public LicenseItemBindingModel[] LicenseItemIds { get; set; }

        public BillingDataBindingModel BillingData { get; set; }
        public string CountryOfPayment { get; set; }

        public string ReturnUrl { get; set; }
        public string CancelUrl { get; set; }
    }
}

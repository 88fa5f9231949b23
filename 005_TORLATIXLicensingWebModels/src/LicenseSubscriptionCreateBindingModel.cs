/*
 * Request data for creating a subscription. It holds the same fields and rules as
 * LicensePaymentCreateBindingModel, plus a required LicenseType and a DailyFrequency flag, with
 * message keys from LicenseSubscriptionCreateBindingModelTranslations such as
 * "LicenseType_Required".
 */
using System;
using System.ComponentModel.DataAnnotations;
using TORLATIX.Core.Contracts;
using TORLATIX.Licensing.WebModels.Enums;
using TORLATIX.Licensing.WebModels.Translations;

namespace TORLATIX.Licensing.WebModels
{
    public class LicenseSubscriptionCreateBindingModel
    {
        [Required(
             ErrorMessageResourceType = typeof(LicenseSubscriptionCreateBindingModelTranslations),
             ErrorMessageResourceName = nameof(CompanyId) + "_" + nameof(Required)
         )]
        public Guid CompanyId { get; set; }

        [Required(
             ErrorMessageResourceType = typeof(LicenseSubscriptionCreateBindingModelTranslations),
             ErrorMessageResourceName = nameof(LicenseType) + "_" + nameof(Required)
         )]
        public LicenseType LicenseType { get; set; }

        [Required(
             ErrorMessageResourceType = typeof(LicenseSubscriptionCreateBindingModelTranslations),
             ErrorMessageResourceName = nameof(Currency) + "_" + nameof(Required)
         )]
        public string Currency { get; set; }

        [Required(
             ErrorMessageResourceType = typeof(LicenseSubscriptionCreateBindingModelTranslations),
             ErrorMessageResourceName = nameof(PaymentType) + "_" + nameof(Required)
         )]
        public WebPaymentType PaymentType { get; set; }

        /// <summary>
        /// The item Quantity ranges and billing field rules apply only if the validator in use
        /// walks into child objects; Validator.TryValidateObject alone does not.
        /// </summary>
        public LicenseItemBindingModel[] LicenseItemIds { get; set; }

        public BillingDataBindingModel BillingData { get; set; }
        public string CountryOfPayment { get; set; }

        /// <summary>
        /// The return and cancel addresses are passed on as plain strings, because no URL format
        /// attribute is applied.
        /// </summary>
        public string ReturnUrl { get; set; }
        public string CancelUrl { get; set; }
        /// <summary>
        /// A plain bool, so an omitted value binds as false.
        /// </summary>
        public bool DailyFrequency { get; set; }
    }
}

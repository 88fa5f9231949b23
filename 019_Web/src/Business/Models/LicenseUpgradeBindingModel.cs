/*
 * A request to upgrade a company's licenses: the products and counts to buy, currency, payment and
 * subscription choices, billing data, and the URLs the user is sent to after payment or
 * cancellation.
 */
using TORLATIX.Licensing.WebModels.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Web.Business.Models
{
    public class LicenseUpgradeBindingModel
    {
        public Guid CompanyId { get; set; }

        public List<LicenseUpgradeProductBindingModel> Products { get; set; }

        public bool IsSubscription { get; set; }


        public string Currency { get; set; }

        public bool DailyFrequency { get; set; }
        public WebPaymentType PaymentType { get; set; }


        public LicenseUpgradeBillingDataBindingModel BillingData { get; set; }

        public string ReturnUrl { get; set; }

        public string CancelUrl { get; set; }

        /// <summary>
        /// Left out of JSON. It is true if any product is an account upgrade, and it throws if
        /// Products is null.
        /// </summary>
        [JsonIgnore]
        public bool IsAccountUpgrade => Products.Any(p => p.IsFlex);
    }
}

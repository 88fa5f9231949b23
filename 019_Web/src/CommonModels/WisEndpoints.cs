/*
 * Relative route templates for company licensing, subscriptions, payments, orders, usage and
 * currency lookups. Most sit under Companies/Licenses and carry a named {companyId} placeholder,
 * and a few take a second named one. Named placeholders are not composite-format slots, so
 * string.Format throws on them. Each one must be replaced by name.
 */
namespace Web.CommonModels
{
    public static class WisEndpoints
    {
        //company
        public const string COMPANY_LICENSE = "Companies/Licenses/{companyId}";
        public const string COMPANY_LICENSE_CREATE = "Companies/Licenses/{companyId}/Create";
        public const string COMPANY_LICENSE_SUBSCRIPTIONS = "Companies/Licenses/{companyId}/Subscriptions";
        public const string COMPANY_LICENSE_SUBSCRIPTION = "Companies/Licenses/{companyId}/Subscriptions/{subscriptionId}";
        /// <summary>
        /// Uses the literal segment Current where COMPANY_LICENSE_SUBSCRIPTION takes
        /// {subscriptionId}, so only companyId needs replacing.
        /// </summary>
        public const string COMPANY_LICENSE_SUBSCRIPTION_CURRENT_CANCEL = "Companies/Licenses/{companyId}/Subscriptions/Current/Cancel";
        public const string COMPANY_LICENSE_PAYMENT = "Companies/Licenses/{companyId}/Payments/{paymentId}";
        public const string COMPANY_LICENSE_PAYMENTS = "Companies/Licenses/{companyId}/Payments";
        public const string COMPANY_LICENSE_PAYMENT_CANCEL = "Companies/Licenses/{companyId}/Payments/{paymentId}/Cancel";
        public const string COMPANY_LICENSES_SUBSCRIPTION_STATUS = "Companies/Licenses/{companyId}/Subscriptions/{subscriptionId}/PaymentStatus";
        public const string COMPANY_LICENSE_SUBSCRIPTION_CURRENT_BILLING_ADDRESS = "Companies/Licenses/{companyId}/Subscriptions/Current/BillingAddress";
        /// <summary>
        /// Has no {companyId} segment, unlike its neighbours, so it needs no substitution.
        /// </summary>
        public const string COMPANY_LICENSE_SUBSCRIPTION_CHECK_RENEWAL = "Companies/Licenses/Subscriptions/Current/Orders";
        public const string COMPANY_LICENSE_ORDER_INVOICE = "Companies/Licenses/{companyId}/Orders/{orderId}/Invoice";
        /// <summary>
        /// Both companyId and currencyCode must be replaced.
        /// </summary>
        public const string COMPANY_LICENSES_TO_BUY = "Companies/Licenses/{companyId}/LicensesToBuy/Currency/{currencyCode}";
        /// <summary>
        /// Currency lists sit at the root, outside Companies/Licenses, and have no placeholders.
        /// </summary>
        public const string LICENSE_CURRENCIES = "LicenseCurrencies";
        public const string SHOP_CURRENCIES = "ShopCurrencies";

        public const string COMPANY_LICENSE_ORDERS = "Companies/Licenses/{companyId}/Orders";

        public const string COMPANY_ADDRESS = "Companies/Licenses/{companyId}/Address";

        public const string COMPANY_SPACE = "Companies/Licenses/{companyId}/Space";

        public const string COMPANY_DISTANCE = "Companies/Licenses/{companyId}/Distance";

        public const string COMPANY_PRODUCTS_USAGE = "Companies/Licenses/{companyId}/ProductsUsage";

        public const string COMPANY_AI_TRIAL = "Companies/Licenses/{companyId}/Ai/Trial";

        public const string COMPANY_LICENSES = "Companies/Licenses";

        public const string COMPANY_LICENSES_TRIAL_TO_EXPIRE = "Companies/Licenses/trial/ToExpire";

        /// <summary>
        /// A top-level path with no placeholder and no Companies prefix.
        /// </summary>
        public const string VALVARIA_LICENSE_STATUS = "Status/Get";
    }
}

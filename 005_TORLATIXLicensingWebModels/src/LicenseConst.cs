using System;
using System.Globalization;
using System.Linq;

namespace TORLATIX.Licensing.WebModels
{
    public static class LicenseConst
    {
        public static class LicenseServiceSecurity
        {
            public const string DATE_HEADER_NAME = "Date";
            /// <summary>
            /// Custom HTTP-Header "X-ValvaRiaLicenseService-MessageToken"<br/>
            /// Format: Guid
            /// </summary>
            public const string MESSAGE_TOKEN_HEADER_NAME = "X-ValvaRiaLicenseService-MessageToken";
            /// <summary>
            /// Custom HTTP-Header "X-ValvaRiaLicenseService-ClientId"<br/>
            /// </summary>
            public const string CLIENT_ID_HEADER_NAME = "X-ValvaRiaLicenseService-ClientId";
            /// <summary>
            /// ValvaRia Web Portal Client Id.<br/>
            /// </summary>
            public const string CLIENT_ID_VALVARIA_WEB = "ValvaRiaWeb";
            /// <summary>
            /// The Authorization header carries this scheme name followed by the signature of the
            /// message built by BuildRequestMessageRepresentation.
            /// </summary>
            public const string AUTHORIZATION_HEADER_NAME = "Authorization";
            public const string AUTHORIZATION_SCHEME = "ValvariaLicenseService";
            /// <summary>
            /// A request whose Date header differs from the receive time by more than this many
            /// minutes counts as out of date, so client and server clocks must agree within 5
            /// minutes.
            /// </summary>
            public const int VALIDITY_PERIOD_IN_MINUTES = 5; // allow a maximum time difference of x min between created and receidev date

            /// <summary>
            /// Generates the "Date" header value from DateTime according to RFC 7231.<br/>
            /// E.g.: "Thu, 20 Dec 2012 13:49:51 GMT"
            /// </summary>
            public static string ToUtcDateString(DateTime dateTime)
            {
                // "R" always formats as RFC 1123 with a literal "GMT" suffix and does not convert
                // the value, so the caller must pass a UTC DateTime or the header will be off by
                // the local offset.
                return dateTime.ToString("R", CultureInfo.InvariantCulture); // uses CultureInfo.InvariantCulture
            }

            /// <summary>
            /// Builds the information that will be signed to secure the License-Service communication.
            /// </summary>
            /// <param name="utcDateTimeHeaderValue">Assumes UTC time.</param>
            public static string BuildRequestMessageRepresentation(string utcDateTimeHeaderValue,
                                                  string messageTokenHeaderValue,
                                                  string clientIdHeaderValue,
                                                  string httpMethod,
                                                  string absoluteUri)
            {
                var requestMessage = string.Join("\n", new string[] {
                        httpMethod,
                        utcDateTimeHeaderValue,
                        messageTokenHeaderValue,
                        clientIdHeaderValue,
                        absoluteUri });

                return requestMessage;
            }
        }
        public static class Api
        {
            /// <summary>
            /// The 'T' is quoted so it appears literally. "Z" is not a .NET DateTime format
            /// specifier, so it is also emitted literally and assumes the value is already UTC.
            /// </summary>
            public const string DATE_FORMAT = "yyyy-MM-dd'T'HH:mm:ssZ";
        }
        public static class LicenseService
        {
            public const string DATE_DATAFORMAT = "yyyy-MM-dd";
            /// <summary>
            /// This is a composite format string for string.Format or DisplayFormat, not a bare
            /// format like DATE_DATAFORMAT.
            /// </summary>
            public const string DATE_DATAFORMAT_FOR_TEXTBOX = "{0:yyyy-MM-dd}";
            /// <summary>
            /// Lowercase "mm" is kept as is, so it matches the client date picker's own month token
            /// and is not a .NET minutes specifier.
            /// </summary>
            public const string DATE_DATAFORMAT_FOR_DATEPICKER = "yyyy-mm-dd";

            public const string WEB_SUBSCRIPTION_PRODUCT_ID = "2804820a-3d41-4fab-9e15-946bf1e968bc";
        }

        public static class PayPalConst
        {
            /// <summary>
            /// The number of days past the due date before a PayPal subscription counts as lapsed.
            /// </summary>
            public const int GRACE_PERIOD_IN_DAYS = 5;
        }

        /// <summary>
        /// Custom HTTP Request-Headers that are send along with each HTTP Request to LicenseService.Api.
        /// </summary>
        public static class RequestHeader
        {
            /// <summary>
            /// A unique Id that represents the current WebPortal User.</br>
            /// Thah user Id will be stored along with each licenseservice entity; for auditing and traceability purposes.</br>
            /// Currently it is important that each user has a stable, non-changing Id, because licenseservice entities are 
            /// attached to this user.</br>
            /// It is possbile, but not yet tested in any way that the non-changing requirement can be broken.</br>
            /// </summary>
            /// <remarks>
            /// The data type is missing here, but it is currently a string representing the Guid value of WebPortal.Contact.Id.<br/>
            /// </remarks>
            public const string APPLICATION_USER_ID = "X-ApplicationUserId";
            /// <summary>
            /// This user id, is only stored along with any business entity within License.Api; for the 
            /// purpose of auditing.
            /// </summary>
            public const string USER_ID = "UserId";
            public const string USER_HOST_ADDRESS = "UserHostAddress";
            public const string ACCEPT_LANGUAGE = "Accept-Language";
            public const string CLOUDFRONT_VIEWER_ADDRESS = "CloudFrontViewerAddress";
            public const string CLOUDFRONT_VIEWER_COUNTRY = "CloudFrontViewerCountry";
            public const string CLOUDFRONT_VIEWER_COUNTRY_REGION = "CloudFrontViewerCountryRegion";
        }

        /// <summary>
        /// Templates hold placeholders such as {companyId} that callers replace with the
        /// *_PLACEHOLDER constants in ApiLicenseService, so a placeholder text and its template
        /// must stay identical.
        /// </summary>
        public static class Route
        {
            #region WebPortal
            public static class Account
            {
                public const string LOGIN_AS_COMPANY = "directaccessascompany/{companyId}";
            }
            #endregion

            #region WebLicenseServiceApi
            public static class ApiLicenseService
            {
                public const string COMPANY_LICENSE_CREATE = @"Companies/Licenses/{companyId}/Create";
                public const string COMPANY_LICENSE = @"Companies/Licenses/{companyId}";
                public const string COMPANY_SPACE = @"Companies/Licenses/{companyId}/Space";
                public const string COMPANY_DISTANCE = @"Companies/Licenses/{companyId}/Distance";
                public const string COMPANY_PRODUCTS_USAGE = @"Companies/Licenses/{companyId}/ProductsUsage";
                public const string COMPANY_ADDRESS = @"Companies/Licenses/{companyId}/Address";
                public const string COMPANY_AI_TRIAL = @"Companies/Licenses/{companyId}/Ai/Trial";
                /// <summary>
                /// This route needs both COMPANY_ID_PLACEHOLDER and CURRENCY_CODE_PLACEHOLDER
                /// replaced.
                /// </summary>
                public const string COMPANY_LICENSES_TO_BUY = @"Companies/Licenses/{companyId}/LicensesToBuy/Currency/{currencyCode}";

                public const string COMPANY_LICENSE_SUBSCRIPTIONS = @"Companies/Licenses/{companyId}/Subscriptions";
                public const string COMPANY_LICENSE_SUBSCRIPTION = @"Companies/Licenses/{companyId}/Subscriptions/{subscriptionId}";
                public const string COMPANY_LICENSE_SUBSCRIPTION_CURRENT_CANCEL = @"Companies/Licenses/{companyId}/Subscriptions/Current/Cancel";
                public const string COMPANY_LICENSE_PAYMENTS = @"Companies/Licenses/{companyId}/Payments";
                public const string COMPANY_LICENSE_PAYMENT = @"Companies/Licenses/{companyId}/Payments/{paymentId}";
                public const string COMPANY_LICENSE_PAYMENT_CANCEL = @"Companies/Licenses/{companyId}/Payments/{paymentId}/Cancel";
                public const string COMPANY_LICENSE_SUBSCRIPTION_CURRENT_BILLING_ADDRESS = @"Companies/Licenses/{companyId}/Subscriptions/Current/BillingAddress";
                /// <summary>
                /// Unlike its neighbours, this route has no {companyId} segment and applies across
                /// all companies.
                /// </summary>
                public const string COMPANY_LICENSE_SUBSCRIPTION_CHECK_RENEWAL = @"Companies/Licenses/Subscriptions/Current/Orders";
                public const string COMPANY_LICENSE_ORDER_INVOICE = @"Companies/Licenses/{companyId}/Orders/{orderId}/Invoice";
                public const string COMPANY_LICENSE_ORDERS = @"Companies/Licenses/{companyId}/Orders";
                public const string COMPANY_LICENSES = @"Companies/Licenses";
                public const string COMPANY_LICENSES_NO_SUBSCRIPTION_TO_EXPIRE = @"Companies/Licenses/NoSubscriptions";
                /// <summary>
                /// Both {companyId} and {subscriptionId} must be substituted.
                /// </summary>
                public const string COMPANY_LICENSES_SUBSCRIPTION_STATUS = "Companies/Licenses/{companyId}/Subscriptions/{subscriptionId}/PaymentStatus";


                public const string COMPANY_ID_PLACEHOLDER = "{companyId}";
                public const string ORDER_ID_PLACEHOLDER = "{orderId}";
                public const string SUBSCRIPTION_ID_PLACEHOLDER = "{subscriptionId}";
                public const string PAYMENT_ID_PLACEHOLDER = "{paymentId}";
                public const string CURRENCY_CODE_PLACEHOLDER = "{currencyCode}";
                public const string COMPANY_ORDER_NUMBER_PLACEHOLDER = "{orderNumber}";
                public const string VALVARIA_LICENSE_STATUS = "Status/Get";


                public const string COMPANY_LICENSES_TRIAL_TO_EXPIRE = @"Companies/Licenses/trial/ToExpire";


                /// <summary>
                /// The {orderNumber} segment is filled via COMPANY_ORDER_NUMBER_PLACEHOLDER.
                /// </summary>
                public const string COMPANY_LICENSES_JWT = @"Companies/Licenses/{companyId}/Order/{orderNumber}";

                /// <summary>
                /// The {licenceViewName} and {licenseId} segments have no matching placeholder
                /// constant here.
                /// </summary>
                public const string LICENSES_LIST = @"Licenses/{licenceViewName}";
                public const string LICENSE_DETAILS = @"License/{licenseId}";
                public const string LICENSE_DELETE = @"License/{licenseId}";
                public const string LICENSE_UPDATE = @"LicenseUpdate";
                public const string LICENSE_TYPES = @"LicenseTypes";
                public const string LICENSE_CURRENCIES = @"LicenseCurrencies";
                public const string SHOP_CURRENCIES = @"ShopCurrencies";
            }
            public static class ApiUsageLogs
            {
                public const string UsageLog = @"UsageLogs";
                public const string UsageLogCSV = @"UsageLogs/csv";
            }

            public static class ApiVoucher
            {
                /// <summary>
                /// The placeholder uses the casing {VoucherCode}, so a replacement must match that
                /// exact casing.
                /// </summary>
                public const string VOUCHER_GET_BY_CODE = @"Voucher/Code/{VoucherCode}";
                /// <summary>
                /// The path segment is spelled "AssignToCompay" and must match the server route
                /// exactly.
                /// </summary>
                public const string VOUCHER_ASSIGN_TO_COMPANY = @"Voucher/AssignToCompay";
                public const string VOUCHER_USE_FOR_COMPANY = @"Voucher/UseForCompany";
            }
            #endregion

            public static class Subscription
            {
                /// <summary>
                /// This duplicates ApiLicenseService.SUBSCRIPTION_ID_PLACEHOLDER, so both must keep
                /// the same text.
                /// </summary>
                public const string SUBSCRIPTION_ID_PLACEHOLDER = "{subscriptionId}";
            }
        }

        public static class UsageLogs
        {
            public const string GUEST = "Guest";
            public const string WEEK = "Week";
            public const string OTHERS = "Others";
            public const string UNKNOWN = "Unknown";
        }
    }
}

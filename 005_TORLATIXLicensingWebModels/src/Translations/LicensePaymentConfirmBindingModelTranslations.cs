/*
 * Provides the required-field messages for confirming a license payment: company id, payment id
 * and subscription id. Each property calls Txt with this class's prefix, its own name as the key
 * and an English default text, so each read reflects the current user and culture.
 */
namespace TORLATIX.Licensing.WebModels.Translations
{
    public class LicensePaymentConfirmBindingModelTranslations : BaseTranslation
    {
        private const string CLASS_NAME = "TORLATIX.Licensing.WebModels.Translations.LicensePaymentConfirmBindingModelTranslations";

        public static string CompanyId_Required => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CompanyId_Required", "Company Id is required", UserId, AcceptLanguage);
        public static string PaymentId_Required => TORLATIX.Core.Translation.Txt(CLASS_NAME, "PaymentId_Required", "Payment Id is required", UserId, AcceptLanguage);
        public static string SubscriptionId_Required => TORLATIX.Core.Translation.Txt(CLASS_NAME, "SubscriptionId_Required", "Subscription Id is required", UserId, AcceptLanguage);
    }
}

/*
 * Supplies the create model's four required-field messages. Each property calls the shared
 * translation lookup anew on every read, passing this class's scope, its own key and an English
 * text.
 */
namespace TORLATIX.Licensing.WebModels.Translations
{
    /// <summary>
    /// Messages for the subscription create binding model.
    /// </summary>
    public class LicenseSubscriptionCreateBindingModelTranslations : BaseTranslation
    {
        private const string CLASS_NAME = "TORLATIX.Licensing.WebModels.Translations.LicenseSubscriptionCreateBindingModelTranslations";

        /// <summary>
        /// Each key equals its property name, as in the other translation classes shown, so keep
        /// the two in step when adding a message.
        /// </summary>
        public static string CompanyId_Required => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CompanyId_Required", "Company Id is required", UserId, AcceptLanguage);
        public static string LicenseType_Required => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LicenseType_Required", "License type is required", UserId, AcceptLanguage);
        public static string Currency_Required => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Currency_Required", "Currency is required", UserId, AcceptLanguage);
        public static string PaymentType_Required => TORLATIX.Core.Translation.Txt(CLASS_NAME, "PaymentType_Required", "Payment type is required", UserId, AcceptLanguage);
    }
}

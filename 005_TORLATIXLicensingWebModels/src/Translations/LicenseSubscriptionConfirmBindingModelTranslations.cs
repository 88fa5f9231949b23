namespace TORLATIX.Licensing.WebModels.Translations
{
    /// <summary>
    /// Messages for the subscription confirm binding model. The approval status key uses the
    /// enum type's name, as the model builds it.
    /// </summary>
    public class LicenseSubscriptionConfirmBindingModelTranslations : BaseTranslation
    {
        private const string CLASS_NAME = "TORLATIX.Licensing.WebModels.Translations.LicenseSubscriptionConfirmBindingModelTranslations";

        public static string CompanyId_Required => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CompanyId_Required", "Company Id is required", UserId, AcceptLanguage);
        public static string SubscriptionId_Required => TORLATIX.Core.Translation.Txt(CLASS_NAME, "SubscriptionId_Required", "Subscription Id is required", UserId, AcceptLanguage);
        public static string SubscriptionApprovalStatus_Required => TORLATIX.Core.Translation.Txt(CLASS_NAME, "SubscriptionApprovalStatus_Required", "Approval status is required", UserId, AcceptLanguage);
    }
}

/*
 * Supplies the cancel model's single validation message through the shared translation lookup.
 */
namespace TORLATIX.Licensing.WebModels.Translations
{
    /// <summary>
    /// Message for the subscription cancel binding model.
    /// </summary>
    public class LicenseSubscriptionCancelBindingModelTranslations : BaseTranslation
    {
        /// <summary>
        /// The class name is written out as a literal, so renaming the class leaves this lookup
        /// scope unchanged.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.Licensing.WebModels.Translations.LicenseSubscriptionCancelBindingModelTranslations";

        public static string CompanyId_Required => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CompanyId_Required", "Company Id is required", UserId, AcceptLanguage);
    }
}

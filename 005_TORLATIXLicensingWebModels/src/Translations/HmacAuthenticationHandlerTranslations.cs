/*
 * Supplies the localized text for an unauthorized request, read through Txt with this class's
 * prefix and the current user and culture.
 */
namespace TORLATIX.Licensing.WebModels.Translations
{
    public class HmacAuthenticationHandlerTranslations : BaseTranslation
    {
        private const string CLASS_NAME = "TORLATIX.Licensing.WebModels.Translations.HmacAuthenticationHandlerTranslations";
        public static string MessageUnauthorized => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MessageUnauthorized", "Unauthorized request", UserId, AcceptLanguage);
    }
}

/*
 * Holds the validation messages for the company fields and license type. Each property calls Txt
 * with this class's prefix, a key equal to its own name and an English default text. Every read
 * re-evaluates the current user and culture.
 */
namespace TORLATIX.Licensing.WebModels.Translations
{
    public class LicenseBindingModelTranslations : BaseTranslation
    {
        /// <summary>
        /// The prefix is a literal, so keys stay fixed if the class moves. Keys such as
        /// Name_Required also appear in the billing translations, but there they go to Txt with a
        /// different prefix.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.Licensing.WebModels.Translations.LicenseBindingModelTranslations";

        // Id
        public static string Id_Required => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Id_Required", "Company Id is required", UserId, AcceptLanguage);

        // Company Name
        public static string Name_Required => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Name_Required", "Company Name is required", UserId, AcceptLanguage);

        /// <summary>
        /// StringLengthAttribute puts the maximum length in {1} and the field name in {0}.
        /// </summary>
        public static string Name_StringLength => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Name_StringLength", "Company Name maximum length is {1} characters.", UserId, AcceptLanguage);

        // Email
        public static string Email_Required => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Email_Required", "Company Email is required", UserId, AcceptLanguage);

        /// <summary>
        /// Like the name message, this one expects the limit in {1}.
        /// </summary>
        public static string Email_StringLength => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Email_StringLength", "Company Email maximum length is {1} characters.", UserId, AcceptLanguage);

        /// <summary>
        /// This message has no placeholder, so the field name is not shown.
        /// </summary>
        public static string Email_EmailAddress => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Email_EmailAddress", "Company Email must be a valid email address.", UserId, AcceptLanguage);

        // Location
        public static string Location_StringLength => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Location_StringLength", "Company Location maximum length is {1} characters.", UserId, AcceptLanguage);

        // Country
        public static string Country_StringLength => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Country_StringLength", "Company Country maximum length is {1} characters.", UserId, AcceptLanguage);

        // Street
        public static string Street_StringLength => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Street_StringLength", "Company Street maximum length is {1} characters.", UserId, AcceptLanguage);

        // ZipCode
        public static string ZipCode_StringLength => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ZipCode_StringLength", "Company ZipCode maximum length is {1} characters.", UserId, AcceptLanguage);

        // LicenseType
        public static string LicenseType_Required => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LicenseType_Required", "License type is required", UserId, AcceptLanguage);
    }
}

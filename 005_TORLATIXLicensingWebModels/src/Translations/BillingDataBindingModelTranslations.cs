/*
 * Exposes the billing-data validation messages as static properties. Each one passes this class's
 * prefix, a key equal to its own name and an English default text to Txt, together with the
 * current user id and culture. The static import lets Txt be called unqualified. The properties
 * are expression-bodied, so every read calls Txt again and re-reads UserId and AcceptLanguage, and
 * a message follows whichever request reads it.
 */
using static TORLATIX.Core.Translation;

namespace TORLATIX.Licensing.WebModels.Translations
{
    public class BillingDataBindingModelTranslations : BaseTranslation
    {
        /// <summary>
        /// This is a literal rather than nameof or typeof, so moving or renaming the class leaves
        /// the prefix passed to Txt unchanged.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.Licensing.WebModels.Translations.BillingDataBindingModelTranslations";
        public static string VatTreatment_Required => Txt(CLASS_NAME, "VatTreatment_Required", "Vat Treatment is required.", UserId, AcceptLanguage);

        public static string VatId_Required => Txt(CLASS_NAME, "VatId_Required", "VAT ID is required.", UserId, AcceptLanguage);

        /// <summary>
        /// StringLengthAttribute formats its message with the field name as {0} and the maximum
        /// length as {1}, so a limit of 20 gives "VAT ID maximum length is 20 characters."
        /// </summary>
        public static string VatId_StringLength => Txt(CLASS_NAME, "VatId_StringLength", "VAT ID maximum length is {1} characters.", UserId, AcceptLanguage);

        /// <summary>
        /// The Js variants put the length in {0}, so whatever formats them must pass the length as
        /// the first argument. Used with StringLengthAttribute, this text would show the field name
        /// instead.
        /// </summary>
        public static string VatId_LengthJs => Txt(CLASS_NAME, "VatId_LengthJs", "VAT ID maximum length is {0} characters.", UserId, AcceptLanguage);



        /// <summary>
        /// The company fields from here on mostly repeat one pattern: a required message, a length
        /// message with {1} and a Js length message with {0}.
        /// </summary>
        public static string Name_Required => Txt(CLASS_NAME, "Name_Required", "Company Name is required", UserId, AcceptLanguage);

        public static string Name_StringLength => Txt(CLASS_NAME, "Name_StringLength", "Company Name maximum length is {1} characters.", UserId, AcceptLanguage);

        public static string Name_LengthJs => Txt(CLASS_NAME, "Name_LengthJs", "Company Name maximum length is {0} characters.", UserId, AcceptLanguage);


        public static string Street_Required => Txt(CLASS_NAME, "Street_Required", "Company Street is required", UserId, AcceptLanguage);

        public static string Street_StringLength => Txt(CLASS_NAME, "Street_StringLength", "Company Street maximum length is {1} characters.", UserId, AcceptLanguage);

        public static string Street_LengthJs => Txt(CLASS_NAME, "Street_LengthJs", "Company Street maximum length is {0} characters.", UserId, AcceptLanguage);


        public static string ZipCode_Required => Txt(CLASS_NAME, "ZipCode_Required", "Company ZipCode is required", UserId, AcceptLanguage);

        public static string ZipCode_StringLength => Txt(CLASS_NAME, "ZipCode_StringLength", "Company Zip Code maximum length is {1} characters.", UserId, AcceptLanguage);

        public static string ZipCode_LengthJs => Txt(CLASS_NAME, "ZipCode_LengthJs", "Company Zip Code maximum length is {0} characters.", UserId, AcceptLanguage);


        public static string Location_Required => Txt(CLASS_NAME, "Location_Required", "Company Location is required", UserId, AcceptLanguage);

        public static string Location_StringLength => Txt(CLASS_NAME, "Location_StringLength", "Company Location maximum length is {1} characters.", UserId, AcceptLanguage);

        public static string Location_LengthJs => Txt(CLASS_NAME, "Location_LengthJs", "Company Location maximum length is {0} characters.", UserId, AcceptLanguage);


        public static string Country_Required => Txt(CLASS_NAME, "Country_Required", "Company Country is required", UserId, AcceptLanguage);

        public static string Country_StringLength => Txt(CLASS_NAME, "Country_StringLength", "Company Country maximum length is {1} characters.", UserId, AcceptLanguage);

        public static string Country_LengthJs => Txt(CLASS_NAME, "Country_LengthJs", "Company Country maximum length is {0} characters.", UserId, AcceptLanguage);


        /// <summary>
        /// Phone has only the two length messages, so no text for a required phone is supplied
        /// here.
        /// </summary>
        public static string Phone_StringLength => Txt(CLASS_NAME, "Phone_StringLength", "Company Phone maximum length is {1} characters.", UserId, AcceptLanguage);

        public static string Phone_LengthJs => Txt(CLASS_NAME, "Phone_LengthJs", "Company Phone maximum length is {0} characters.", UserId, AcceptLanguage);


        public static string Email_Required => Txt(CLASS_NAME, "Email_Required", "Company Email is required", UserId, AcceptLanguage);

        public static string Email_StringLength => Txt(CLASS_NAME, "Email_StringLength", "Company Email maximum length is {1} characters.", UserId, AcceptLanguage);

        /// <summary>
        /// This message has no placeholder, so the field name that EmailAddressAttribute would
        /// insert as {0} does not appear.
        /// </summary>
        public static string Email_EmailAddress => Txt(CLASS_NAME, "Email_EmailAddress", "Company Email must be a valid email address.", UserId, AcceptLanguage);

        public static string Email_LengthJs => Txt(CLASS_NAME, "Email_LengthJs", "Company Email maximum length is {0} characters.", UserId, AcceptLanguage);
    }
}

/*
 * Turns license types and storage sizes into localized display text. The private name properties
 * back NameFromLicenseItemType, and the public Description format string backs
 * DescriptionFromTotalSpace.
 */
using System;
using TORLATIX.Licensing.WebModels.Enums;
using TORLATIX.Licensing.WebModels.Extensions;

namespace TORLATIX.Licensing.WebModels.Translations
{
    public class LicenseItemTranslations : BaseTranslation
    {
        private const string CLASS_NAME = "TORLATIX.Licensing.WebModels.Translations.LicenseItemTranslations";
        private static string BasicName => TORLATIX.Core.Translation.Txt(CLASS_NAME, "BasicName", "Basic", UserId, AcceptLanguage);
        private static string TrialName => TORLATIX.Core.Translation.Txt(CLASS_NAME, "TrialName", "Trial", UserId, AcceptLanguage);
        private static string CustomName => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CustomName", "Custom", UserId, AcceptLanguage);
        private static string SubAccount => TORLATIX.Core.Translation.Txt(CLASS_NAME, "SubAccount", "SubAccount", UserId, AcceptLanguage);
        public static string Description => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Description", "ValvaRia WEB Hosting ({0})", UserId, AcceptLanguage);

        public static string Id_Required => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Id_Required", "License id is required.", UserId, AcceptLanguage);

        public static string Quantity_Range => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Quantity_Range", "The quantity must be between 1 and 999.", UserId, AcceptLanguage);

        /// <summary>
        /// Maps the four named license types to their texts. Any other value, including an
        /// undefined integer cast to LicenseType, throws ArgumentOutOfRangeException.
        /// </summary>
        public static string NameFromLicenseItemType(LicenseType licenseType)
        {
            switch (licenseType)
            {
                case LicenseType.Basic:
                    return BasicName;

                case LicenseType.Trial:
                    return TrialName;

                case LicenseType.Custom:
                    return CustomName;
                case LicenseType.SubAccount:
                    return SubAccount;

                default:
                    throw new ArgumentOutOfRangeException("licenseType");
            }
        }

        public static string DescriptionFromTotalSpace(long spaceInBytes)
        {
            // Negative sizes are clamped to zero before formatting, so -5 is rendered the same as
            // 0.
            if (spaceInBytes < 0)
            {
                spaceInBytes = 0;
            }

            // The size string from ToSizeString fills {0}. If it is 0B, the literal " (0B)" is
            // removed, so a default text ending in " (0B)" loses its parenthesized part, while a
            // translation without that exact spacing keeps it.
            return String.Format(Description, spaceInBytes.ToSizeString()).Replace(" (0B)", "");
        }
    }
}

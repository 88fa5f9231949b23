/*
 * Refuses node entries for an incomplete inspection under a BRAREZA catalog: the returned result
 * stays empty, and so valid, unless both conditions hold.
 */
using TORLATIX.ValvaRia.Data.Interfaces;
using ValvaRia.Validation.DataEntry.Interfaces;

namespace ValvaRia.Validation.DataEntry.BRAREZA.Rules
{
    /// <summary>
    /// BRAREZA catalogs allow no new node entries on an inspection whose state marks it incomplete.
    /// </summary>
    public class BrarezaAddNodeEntryRule : IAddNodeEntryRule
    {
        private const string BrarezaBaseType = "BRAREZA";

        public ValidationResult IsAddNodeEntryAllowed(IObjectInspection inspection, string catalogCountry, string catalogLanguage, string catalogBaseType, string catalogCustomType)
        {
            var result = new ValidationResult();
            // String == compares ordinally and case-sensitively, so "brareza" passes, and && skips
            // the incompleteness check for every other catalog.
            if (catalogBaseType == BrarezaBaseType && BrarezaDataEntryValidation.IsIncompleteInspection(catalogCustomType, inspection))
            {
                result.Messages.Add("Adding node entries is not allowed for an incomplete inspection");
            }

            return result;
        }
    }
}

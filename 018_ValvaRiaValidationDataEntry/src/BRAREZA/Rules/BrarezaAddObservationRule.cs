/*
 * Adds a refusal message when the catalog base type is BRAREZA and BrarezaDataEntryValidation
 * reports the inspection incomplete; otherwise the new result gets no message.
 */
using TORLATIX.ValvaRia.Data.Interfaces;
using ValvaRia.Validation.DataEntry.Interfaces;

namespace ValvaRia.Validation.DataEntry.BRAREZA.Rules
{
    /// <summary>
    /// BRAREZA catalogs allow no new observations on an inspection whose state marks it incomplete.
    /// </summary>
    public class BrarezaAddObservationRule : IAddObservationRule
    {
        private const string BrarezaBaseType = "BRAREZA";

        public ValidationResult IsAddObservationAllowed(IObjectInspection inspection, string catalogCountry, string catalogLanguage, string catalogBaseType, string catalogCustomType)
        {
            var result = new ValidationResult();
            // The base-type comparison is ordinal and case-sensitive, so "brareza" or null skips
            // the check, and the short-circuit keeps IsIncompleteInspection from running for other
            // catalogs.
            if (catalogBaseType == BrarezaBaseType && BrarezaDataEntryValidation.IsIncompleteInspection(catalogCustomType, inspection))
            {
                result.Messages.Add("Adding observations is not allowed for an incomplete inspection");
            }

            return result;
        }
    }
}

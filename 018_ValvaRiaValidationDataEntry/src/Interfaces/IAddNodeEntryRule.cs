using TORLATIX.ValvaRia.Data.Interfaces;
using ValvaRia.Validation.DataEntry.BRAREZA;

namespace ValvaRia.Validation.DataEntry.Interfaces
{
    /// <summary>
    /// Decides whether a node entry may be added to an inspection recorded against the given catalog.
    /// </summary>
    public interface IAddNodeEntryRule
    {
        ValidationResult IsAddNodeEntryAllowed(IObjectInspection inspection, string catalogCountry, string catalogLanguage, string catalogBaseType, string catalogCustomType);
    }
}

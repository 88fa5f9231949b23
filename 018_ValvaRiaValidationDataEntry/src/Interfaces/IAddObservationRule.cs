using TORLATIX.ValvaRia.Data.Interfaces;
using ValvaRia.Validation.DataEntry.BRAREZA;

namespace ValvaRia.Validation.DataEntry.Interfaces
{
    /// <summary>
    /// Decides whether an observation may be added to an inspection recorded against the given catalog.
    /// </summary>
    public interface IAddObservationRule
    {
        ValidationResult IsAddObservationAllowed(IObjectInspection inspection, string catalogCountry, string catalogLanguage, string catalogBaseType, string catalogCustomType);
    }
}

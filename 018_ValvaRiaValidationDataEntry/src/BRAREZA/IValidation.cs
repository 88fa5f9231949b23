/*
 * Defines one validation contract that checks a new observation against its sewer object,
 * inspection and other observations, producing a ValidationResult.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Standards;

namespace ValvaRia.Validation.DataEntry.BRAREZA
{
    public interface IValidation
    {
        ValidationResult Validate(IMainSewerObject mainObject, IObjectInspection inspection, List<IObservation> otherObservations, IObservation newObservation);
    }
}

/*
 * Validates a node observation on entry. When the observation carries a continuous defect code,
 * its group is gathered and checked against the MACP minimum length; the distance-or-depth check
 * then runs, and both write into one fresh result.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace ValvaRia.Validation.DataEntry.BRAREZA
{
    /// <summary>
    /// Template name and unit text are fixed per instance and are passed to the MACP distance
    /// check.
    /// </summary>
    public class BrarezaNodobsValidation : IValidation
    {
        private readonly string _templateName;
        private readonly string _projectUnitText;

        public BrarezaNodobsValidation(string templateName, string projectUnitText)
        {
            _templateName = templateName;
            _projectUnitText = projectUnitText;
        }

        public ValidationResult Validate(IMainSewerObject mainObject, IObjectInspection inspection,
            List<IObservation> allObservations, IObservation newObservation)
        {
            var validationResult = new ValidationResult();

            // The continuous defect number is the code without its first character; an empty code
            // has none.
            var cdNumber = string.IsNullOrEmpty(newObservation.OBS_CD_Code1) ? null : newObservation.OBS_CD_Code1.Substring(1);

            if (cdNumber != null)
            {
                // Collects every observation whose code carries the same continuous defect number
                // after its first character.
                var cdObservations = allObservations.Where(x => !string.IsNullOrEmpty(x.OBS_CD_Code1) && x.OBS_CD_Code1.Substring(1) == cdNumber).ToList();
                // Both distance arguments take the entered distance, with null read as 0. The MACP
                // check stays silent unless the template name starts with MACP.
                BrarezaDataEntryValidation.ValidateDistanceForContinuousDefectMacp(validationResult, newObservation, newObservation.V_OBS_Distance.GetValueOrDefault(), newObservation.V_OBS_Distance.GetValueOrDefault(), cdObservations, _templateName, _projectUnitText);
            }

            BrarezaDataEntryValidation.CheckDistanceOrDepth(validationResult, newObservation?.V_OBS_Distance);

            return validationResult;
        }
    }
}

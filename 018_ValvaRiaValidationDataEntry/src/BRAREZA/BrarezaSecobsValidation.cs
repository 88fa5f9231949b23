/*
 * Validates a section observation on entry by running the PACP/LACP continuous defect distance
 * check and then the catalog-type switch in BrarezaDataEntryValidation, both writing into one new
 * result.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Standards;

namespace ValvaRia.Validation.DataEntry.BRAREZA
{
    public class BrarezaSecobsValidation : IValidation
    {
        public ValidationResult Validate(IMainSewerObject mainObject, IObjectInspection inspection,
            List<IObservation> otherObservations, IObservation newObservation)
        {
            var currentResult = new ValidationResult();

            var catHelper = CatalogHelper.GetCatalogHelper(inspection.INS_Catalog_REF ?? System.Guid.Empty);
            var pipeUsage = mainObject.OBJ_Usage;
            var inspPurpose = inspection.INS_Purpose;

            BrarezaDataEntryValidation.ValidateDistanceForContinuousDefectPacpLacp(
                currentResult,
                newObservation,
                newObservation.V_OBS_Distance.GetValueOrDefault(),
                newObservation.V_OBS_Distance.GetValueOrDefault(),
                otherObservations,
                "",
                "");

            // The distance callback returns its input, so the distance step inside the shared
            // PACP/LACP sequence adds nothing here.
            return BrarezaDataEntryValidation.ValidateBrarezaSecobs(currentResult, catHelper, otherObservations, newObservation, pipeUsage, inspPurpose,
              (v, _, __, ___, ____) => v);
        }
    }
}

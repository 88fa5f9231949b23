using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.Extensions;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Standards;

namespace ValvaRia.Validation.DataEntry.BRAREZA
{
    /// <summary>
    /// The single rules for pipe observations of the PACP and LACP editions; each appends its
    /// messages to the result it is given and returns that same object.
    /// </summary>
    public static class SectionObservationValidation
    {
        /// <summary>
        /// Distances and depths are kept in feet and tenths of a foot or in metres to one decimal
        /// place, with at most four digits before the point.
        /// </summary>
        private const decimal MaxDistanceOrDepth = 9999.9m;

        private const string AccessPointCodePrefix = "A";
        private const string WaterLevelCode = "MWL";
        private const string PressurePipeUsage = "FM";

        /// <summary>
        /// Codes recorded only in pressure pipes (force mains): air and pressure release valves.
        /// </summary>
        private static readonly HashSet<string> _pressurePipeOnlyCodes = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "AAV",
            "ARV"
        };

        /// <summary>
        /// A missing value is not checked; a given one must lie between 0 and 9999.9 with at most
        /// one decimal place.
        /// </summary>
        public static ValidationResult CheckDistanceOrDepth(ValidationResult currentResult, decimal? distance)
        {
            if (!distance.HasValue)
            {
                return currentResult;
            }

            if (distance.Value < 0 || distance.Value > MaxDistanceOrDepth)
            {
                currentResult.Messages.Add(string.Format("The distance or depth must lie between 0 and {0}.", MaxDistanceOrDepth));
            }
            else if (decimal.Round(distance.Value, 1) != distance.Value)
            {
                currentResult.Messages.Add("The distance or depth may have one decimal place only.");
            }

            return currentResult;
        }

        public static string GetContinuousDefectIssueText(decimal minimumLength, string unitText)
        {
            return string.Format("A continuous defect must be longer than {0} {1}.", minimumLength, unitText);
        }

        /// <summary>
        /// An end ("9") needs an earlier start ("1") with the same number, e.g. "F3" needs "S3", at
        /// a distance not beyond its own.
        /// </summary>
        public static ValidationResult CheckContinuousDefectEnd(ValidationResult currentResult, IObservation secObs, List<IObservation> allSecObs)
        {
            if (!secObs.IsContinuousDefectEnd())
            {
                return currentResult;
            }

            string number = GetContinuousDefectNumber(secObs);
            var start = allSecObs.FirstOrDefault(o => o.OBS_PK != secObs.OBS_PK
                                                     && o.OBS_Deleted == null
                                                     && o.IsContinuousDefectStart()
                                                     && GetContinuousDefectNumber(o) == number);
            if (start == null)
            {
                currentResult.Messages.Add(string.Format("The continuous defect end {0} has no start.", secObs.OBS_CD_Code1));
            }
            else if ((start.V_OBS_Distance ?? 0) > (secObs.V_OBS_Distance ?? 0))
            {
                currentResult.Messages.Add(string.Format("The continuous defect end {0} lies before its start.", secObs.OBS_CD_Code1));
            }

            return currentResult;
        }

        public static ValidationResult CheckPipeUsage(ValidationResult currentResult, IObservation secObs, string pipeUsage)
        {
            if (string.IsNullOrEmpty(pipeUsage))
            {
                currentResult.Messages.Add(string.Format("Enter the pipe usage before the observation {0}.", secObs.OBS_OpCode));
            }

            return currentResult;
        }

        public static ValidationResult CheckPipeUsageAndInspPurpose(ValidationResult currentResult, IObservation secObs, string pipeUsage, string inspPurpose)
        {
            CheckPipeUsage(currentResult, secObs, pipeUsage);
            if (string.IsNullOrEmpty(inspPurpose))
            {
                currentResult.Messages.Add(string.Format("Enter the inspection purpose before the observation {0}.", secObs.OBS_OpCode));
            }

            return currentResult;
        }

        public static ValidationResult CheckPressurePipeOnlyCodes(ValidationResult currentResult, IObservation secObs, string pipeUsage)
        {
            if (secObs.OBS_OpCode != null
                && _pressurePipeOnlyCodes.Contains(secObs.OBS_OpCode)
                && !string.Equals(pipeUsage, PressurePipeUsage, StringComparison.OrdinalIgnoreCase))
            {
                currentResult.Messages.Add(string.Format("The code {0} is allowed in pressure pipes only.", secObs.OBS_OpCode));
            }

            return currentResult;
        }

        public static ValidationResult Validate_SECOBS_PACP6_FEET(ValidationResult currentResult, List<IObservation> allSecObs, IObservation secObs)
        {
            return ValidateObservation(currentResult, allSecObs, secObs, "ft");
        }

        public static ValidationResult Validate_SECOBS_PACP6_METER(ValidationResult currentResult, List<IObservation> allSecObs, IObservation secObs)
        {
            return ValidateObservation(currentResult, allSecObs, secObs, "m");
        }

        public static ValidationResult Validate_SECOBS_LACP6_FEET(ValidationResult currentResult, List<IObservation> allSecObs, IObservation secObs)
        {
            return ValidateObservation(currentResult, allSecObs, secObs, "ft");
        }

        public static ValidationResult Validate_SECOBS_LACP6_METER(ValidationResult currentResult, List<IObservation> allSecObs, IObservation secObs)
        {
            return ValidateObservation(currentResult, allSecObs, secObs, "m");
        }

        /// <summary>
        /// The first observation by distance must be an access point (a code starting with "A").
        /// </summary>
        public static ValidationResult HasActionPointAtBeginning(ValidationResult currentResult, CatalogHelper catHelper, List<IObservation> allSecObs)
        {
            var first = allSecObs.Where(o => o.OBS_Deleted == null).OrderBy(o => o.V_OBS_Distance ?? 0).FirstOrDefault();
            if (first != null && !IsAccessPoint(first))
            {
                currentResult.Messages.Add("The inspection must begin with an access point observation.");
            }

            return currentResult;
        }

        /// <summary>
        /// After the access point the water level (MWL) is recorded before any other observation.
        /// </summary>
        public static ValidationResult CheckMwlObservation(ValidationResult currentResult, CatalogHelper catHelper, List<IObservation> allSecObs, IObservation secObs)
        {
            if (IsAccessPoint(secObs) || IsWaterLevel(secObs))
            {
                return currentResult;
            }

            if (!allSecObs.Any(o => o.OBS_Deleted == null && IsWaterLevel(o)))
            {
                currentResult.Messages.Add("Record the water level (MWL) at the start of the inspection.");
            }

            return currentResult;
        }

        /// <summary>
        /// Every observation needs a code, and the same code may be recorded only once at one
        /// distance.
        /// </summary>
        private static ValidationResult ValidateObservation(ValidationResult currentResult, List<IObservation> allSecObs, IObservation secObs, string unitText)
        {
            if (string.IsNullOrEmpty(secObs.OBS_OpCode))
            {
                currentResult.Messages.Add("The observation has no code.");
                return currentResult;
            }

            bool duplicate = allSecObs.Any(o => o.OBS_PK != secObs.OBS_PK
                                                && o.OBS_Deleted == null
                                                && string.Equals(o.OBS_OpCode, secObs.OBS_OpCode, StringComparison.OrdinalIgnoreCase)
                                                && o.V_OBS_Distance == secObs.V_OBS_Distance);
            if (duplicate)
            {
                currentResult.Messages.Add(string.Format("The code {0} is already recorded at {1} {2}.", secObs.OBS_OpCode, secObs.V_OBS_Distance, unitText));
            }

            return currentResult;
        }

        private static string GetContinuousDefectNumber(IObservation observation)
        {
            string code = observation.OBS_CD_Code1;
            return string.IsNullOrEmpty(code) ? string.Empty : code.Substring(1);
        }

        private static bool IsAccessPoint(IObservation observation)
        {
            return observation.OBS_OpCode != null && observation.OBS_OpCode.StartsWith(AccessPointCodePrefix, StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsWaterLevel(IObservation observation)
        {
            return string.Equals(observation.OBS_OpCode, WaterLevelCode, StringComparison.OrdinalIgnoreCase);
        }
    }
}

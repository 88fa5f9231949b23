/*
 * Static validation helpers for BRAREZA catalogs add messages to a ValidationResult supplied by
 * the caller and hand that same instance back. The secobs entry point switches on the catalog
 * custom type and runs that type's extra checks from SectionObservationValidation. It then runs a
 * shared PACP or LACP sequence with either the feet or the meter observation routine. The
 * continuous defect distance check adds the edited observation to its defect group, finds the
 * start and end, and compares their gap with a PACP/LACP or MACP minimum. A separate predicate
 * decides from an inspection state field whether an inspection counts as incomplete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.Extensions;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Standards;

namespace ValvaRia.Validation.DataEntry.BRAREZA
{
    /// <summary>
    /// Holds no instance state: every member is static, and the only shared data is the read-only
    /// state set below.
    /// </summary>
    public class BrarezaDataEntryValidation
    {
        /// <summary>
        /// Inspection state codes that mark an inspection as incomplete. The set compares
        /// ordinally, so a lower-case or padded code is not found.
        /// </summary>
        private static readonly HashSet<string> _incompleteInspectionStates = new HashSet<string>(StringComparer.Ordinal)
        {
            "BM",
            "NA",
            "NE",
            "NF",
            "NI",
            "NO",
            "SD",
            "SL"
        };

        /// <summary>
        /// Thin wrapper that exposes the distance-or-depth check to the node validator. Any message
        /// goes into currentResult, the distance is passed on as given, null included, and the same
        /// instance is returned.
        /// </summary>
        public static ValidationResult CheckDistanceOrDepth(ValidationResult currentResult, decimal? distance)
        {
            SectionObservationValidation.CheckDistanceOrDepth(currentResult, distance);

            return currentResult;
        }

        /// <summary>
        /// Shared body of the two public continuous defect distance checks. It builds the group,
        /// resolves the start and end distances and passes them to checkMethod, which applies the
        /// minimum for its template family.
        /// </summary>
        private static ValidationResult CheckContinuousDefectMinimumDistance(
            ValidationResult result,
            IObservation modifiedObs,
            decimal distance,
            decimal obsDist,
            List<IObservation> cdObsList,
            string tpl_Key,
            string unitText,
            Func<ValidationResult, decimal, decimal, string, string, ValidationResult> checkMethod)
        {
            // Works on a copy, so adding the edited observation never changes the caller's list.
            var cdObsListLocal = new List<IObservation>(cdObsList);
            // An edited start or end is appended so that a group can be judged even when cdObsList
            // holds only its counterpart.
            if (modifiedObs.IsContinuousDefectStart() || modifiedObs.IsContinuousDefectEnd())
            {
                cdObsListLocal.Add(modifiedObs);
            }

            // Only the first start and the first end in list order are used; any later ones are
            // ignored.
            var start = cdObsListLocal.FirstOrDefault(t => t.IsContinuousDefectStart());
            var end = cdObsListLocal.FirstOrDefault(t => t.IsContinuousDefectEnd());

            // Without both ends there is no length to measure, so no message is added.
            if (start == null || end == null)
            {
                return result;
            }

            // The edited observation uses the distance being entered rather than its stored value,
            // so the check sees the new value. A stored null distance counts as 0. Example: a
            // start stored at 10 and an edited end entered as 10.5 give startDist 10 and endDist
            // 10.5.
            var startDist = modifiedObs.OBS_PK == start.OBS_PK ? distance : (start.V_OBS_Distance ?? 0);
            var endDist = modifiedObs.OBS_PK == end.OBS_PK ? distance : (end.V_OBS_Distance ?? 0);

            return checkMethod(result, startDist, endDist, unitText, tpl_Key);
        }

        /// <summary>
        /// Entry for PACP and LACP templates; the inner check does nothing unless tpl_Key contains
        /// PACP or LACP.
        /// </summary>
        public static ValidationResult ValidateDistanceForContinuousDefectPacpLacp(ValidationResult result, IObservation modifiedObs, decimal distance, decimal obsDist, List<IObservation> cdObsList, string tpl_Key, string unitText)
        {
            return CheckContinuousDefectMinimumDistance(result, modifiedObs, distance, obsDist, cdObsList, tpl_Key, unitText, CheckContinuousDefectMinimumDistancePacpLacp);
        }

        /// <summary>
        /// Entry for MACP templates; the inner check does nothing unless tpl_Key starts with MACP.
        /// </summary>
        public static ValidationResult ValidateDistanceForContinuousDefectMacp(ValidationResult result, IObservation modifiedObs, decimal distance, decimal obsDist, List<IObservation> cdObsList, string tpl_Key, string unitText)
        {
            return CheckContinuousDefectMinimumDistance(result, modifiedObs, distance, obsDist, cdObsList, tpl_Key, unitText, CheckContinuousDefectMinimumDistanceMacp);
        }

        /// <summary>
        /// Adds one message when the continuous defect is no longer than the minimum. The minimum
        /// is 1 when unitText is exactly "m" and 3 for any other unit text.
        /// </summary>
        private static ValidationResult CheckContinuousDefectMinimumDistancePacpLacp(ValidationResult currentResult,
          decimal startDist, decimal endDist, string unitText, string nodeTemplateName)
        {
            var tplKey = nodeTemplateName;
            // Substring test, so a key that contains PACP or LACP anywhere qualifies; a key with
            // neither returns the result untouched.
            if (!tplKey.Contains("PACP") && !tplKey.Contains("LACP"))
                return currentResult;

            // Example in metres: start 10 and end 11 give a length of 1, which is not above 1, so
            // a message is added; an end of 11.5 passes.
            var dif = unitText == "m" ? decimal.One : 3;

            // The test uses <=, so a length exactly equal to the minimum fails. An end placed
            // before its start gives a negative length and also fails.
            if (endDist - startDist <= dif)
            {
                currentResult.Messages.Add(SectionObservationValidation.GetContinuousDefectIssueText(dif, unitText));
                return currentResult;
            }

            return currentResult;
        }

        /// <summary>
        /// MACP counterpart with smaller minimums: 0.3 when unitText is exactly "m", otherwise 1.
        /// </summary>
        private static ValidationResult CheckContinuousDefectMinimumDistanceMacp(ValidationResult currentResult,
          decimal startDist, decimal endDist, string unitText, string nodeTemplateName)
        {
            // Prefix test, unlike the substring test for PACP/LACP, so MACP must begin the
            // template name.
            if (!nodeTemplateName.StartsWith("MACP"))
                return currentResult;

            // Example in metres: start 5.0 and end 5.3 give 0.3, which fails, while an end of 5.4
            // passes. With any other unit, start 5 and end 6 fail and an end of 6.5 passes.
            var dif = unitText == "m" ? .3m : decimal.One;

            if (endDist - startDist <= dif)
            {
                currentResult.Messages.Add(SectionObservationValidation.GetContinuousDefectIssueText(dif, unitText));
                return currentResult;
            }

            return currentResult;
        }

        /// <summary>
        /// Reads a different inspection field per family. PACP-8, LACP-8 and their M forms use
        /// INS_State; MACP-8 and MACP-8M use INS_ProcessingState.
        /// </summary>
        public static bool IsIncompleteInspection(string catalogCustomType, IObjectInspection inspection)
        {
            // single requirement for `PACP(`LACP`)-8`
            if (catalogCustomType == "PACP-8"
              || catalogCustomType == "PACP-8M"
              || catalogCustomType == "LACP-8"
              || catalogCustomType == "LACP-8M")
                return IsIncompleteInspection(inspection.INS_State);

            // Matching is case-sensitive, unlike the upper-casing used in ValidateBrarezaSecobs.
            if (catalogCustomType == "MACP-8" || catalogCustomType == "MACP-8M")
                return IsIncompleteInspection(inspection.INS_ProcessingState);

            // Any other catalog type, null included, is never treated as incomplete.
            return false;
        }

        /// <summary>
        /// A null state is not incomplete; any other state must match a set entry exactly.
        /// </summary>
        private static bool IsIncompleteInspection(string inspectionState)
        {
            return inspectionState != null && _incompleteInspectionStates.Contains(inspectionState);
        }

        /// <summary>
        /// Runs every secobs check for the catalog's custom type in a fixed order, and all of them
        /// write into currentResult. ValidateSectionObservationDistance is passed unchanged down to
        /// the shared PACP/LACP sequence.
        /// </summary>
        public static ValidationResult ValidateBrarezaSecobs(ValidationResult currentResult,
                                                            CatalogHelper catHelper,
                                                            List<IObservation> allSecObs,
                                                            IObservation secObs,
                                                            string pipeUsage,
                                                            string inspPurpose,
                                                            Func<ValidationResult, CatalogHelper, List<IObservation>, IObservation, bool, ValidationResult> ValidateSectionObservationDistance)
        {
            // The type is upper-cased first, so "pacp-6m" matches "PACP-6M". A type that matches
            // no case adds no messages.
            switch (catHelper.Catalog.CustomType.ToUpperInvariant())
            {
                case "PACP-4":
                    // PACP-4 runs only when the catalog country is not "E", and it reuses the
                    // PACP-6 feet routine; for "E" nothing is checked.
                    if (catHelper.Catalog.Country != "E")
                        ValidatePacpWithMethod(currentResult,
                          catHelper, allSecObs, secObs,
                          SectionObservationValidation.Validate_SECOBS_PACP6_FEET,
                          ValidateSectionObservationDistance);
                    break;

                case "PACP-6":
                    {
                        // The continuous defect end check runs before the shared PACP sequence
                        // here. For PACP-6M it runs afterwards, so its message comes later in the
                        // list.
                        SectionObservationValidation.CheckContinuousDefectEnd(currentResult, secObs, allSecObs);

                        ValidatePacpWithMethod(currentResult,
                          catHelper, allSecObs, secObs,
                          SectionObservationValidation.Validate_SECOBS_PACP6_FEET,
                          ValidateSectionObservationDistance);
                    }
                    break;

                case "PACP-7":
                    {
                        // The -7 types add a pipe-usage check ahead of the continuous defect check
                        // and the shared checks.
                        SectionObservationValidation.CheckPipeUsage(currentResult, secObs, pipeUsage);

                        SectionObservationValidation.CheckContinuousDefectEnd(currentResult, secObs, allSecObs);

                        ValidatePacpWithMethod(currentResult,
                          catHelper, allSecObs, secObs,
                          SectionObservationValidation.Validate_SECOBS_PACP6_FEET,
                          ValidateSectionObservationDistance);
                    }
                    break;

                case "PACP-8":
                    {
                        // The -8 types add pipe usage with inspection purpose, pressure-pipe-only
                        // codes and the distance-or-depth check on the stored distance, all before
                        // the shared sequence.
                        SectionObservationValidation.CheckPipeUsageAndInspPurpose(currentResult, secObs, pipeUsage, inspPurpose);

                        SectionObservationValidation.CheckPressurePipeOnlyCodes(currentResult, secObs, pipeUsage);

                        SectionObservationValidation.CheckContinuousDefectEnd(currentResult, secObs, allSecObs);

                        SectionObservationValidation.CheckDistanceOrDepth(currentResult, secObs.V_OBS_Distance);

                        ValidatePacpWithMethod(currentResult,
                          catHelper, allSecObs, secObs,
                          SectionObservationValidation.Validate_SECOBS_PACP6_FEET,
                          ValidateSectionObservationDistance);
                    }
                    break;

                case "PACP-6M":
                    {
                        // Metre variants pass the METER routine; their other steps match the feet
                        // form.
                        ValidatePacpWithMethod(currentResult,
                          catHelper, allSecObs, secObs,
                          SectionObservationValidation.Validate_SECOBS_PACP6_METER,
                          ValidateSectionObservationDistance);

                        SectionObservationValidation.CheckContinuousDefectEnd(currentResult, secObs, allSecObs);
                    }
                    break;

                case "PACP-7M":
                    {
                        SectionObservationValidation.CheckPipeUsage(currentResult, secObs, pipeUsage);

                        SectionObservationValidation.CheckContinuousDefectEnd(currentResult, secObs, allSecObs);

                        ValidatePacpWithMethod(currentResult,
                          catHelper, allSecObs, secObs,
                          SectionObservationValidation.Validate_SECOBS_PACP6_METER,
                          ValidateSectionObservationDistance);
                    }
                    break;

                case "PACP-8M":
                    {
                        SectionObservationValidation.CheckPipeUsageAndInspPurpose(currentResult, secObs, pipeUsage, inspPurpose);

                        SectionObservationValidation.CheckPressurePipeOnlyCodes(currentResult, secObs, pipeUsage);

                        SectionObservationValidation.CheckContinuousDefectEnd(currentResult, secObs, allSecObs);

                        SectionObservationValidation.CheckDistanceOrDepth(currentResult, secObs.V_OBS_Distance);

                        ValidatePacpWithMethod(currentResult,
                          catHelper, allSecObs, secObs,
                          SectionObservationValidation.Validate_SECOBS_PACP6_METER,
                          ValidateSectionObservationDistance);
                    }
                    break;

                case "LACP-6":
                    {
                        // The LACP cases mirror PACP but go through ValidateLacpWithMethod and the
                        // LACP6 routines. LACP-7 and LACP-8 reuse the LACP6 feet routine, and
                        // their M forms reuse the meter one.
                        SectionObservationValidation.CheckContinuousDefectEnd(currentResult, secObs, allSecObs);

                        ValidateLacpWithMethod(currentResult,
                          catHelper, allSecObs, secObs,
                          SectionObservationValidation.Validate_SECOBS_LACP6_FEET,
                          ValidateSectionObservationDistance);
                    }
                    break;

                case "LACP-6M":
                    {
                        SectionObservationValidation.CheckContinuousDefectEnd(currentResult, secObs, allSecObs);

                        ValidateLacpWithMethod(currentResult,
                          catHelper, allSecObs, secObs,
                          SectionObservationValidation.Validate_SECOBS_LACP6_METER,
                          ValidateSectionObservationDistance);
                    }
                    break;

                case "LACP-7":
                    {
                        SectionObservationValidation.CheckPipeUsage(currentResult, secObs, pipeUsage);

                        SectionObservationValidation.CheckContinuousDefectEnd(currentResult, secObs, allSecObs);

                        ValidateLacpWithMethod(currentResult,
                          catHelper, allSecObs, secObs,
                          SectionObservationValidation.Validate_SECOBS_LACP6_FEET,
                          ValidateSectionObservationDistance);
                    }
                    break;

                case "LACP-8":
                    {
                        SectionObservationValidation.CheckPipeUsageAndInspPurpose(currentResult, secObs, pipeUsage, inspPurpose);

                        SectionObservationValidation.CheckPressurePipeOnlyCodes(currentResult, secObs, pipeUsage);

                        SectionObservationValidation.CheckContinuousDefectEnd(currentResult, secObs, allSecObs);

                        SectionObservationValidation.CheckDistanceOrDepth(currentResult, secObs.V_OBS_Distance);

                        ValidateLacpWithMethod(currentResult,
                          catHelper, allSecObs, secObs,
                          SectionObservationValidation.Validate_SECOBS_LACP6_FEET,
                          ValidateSectionObservationDistance);
                    }
                    break;

                case "LACP-7M":
                    {
                        SectionObservationValidation.CheckPipeUsage(currentResult, secObs, pipeUsage);

                        SectionObservationValidation.CheckContinuousDefectEnd(currentResult, secObs, allSecObs);

                        ValidateLacpWithMethod(currentResult,
                          catHelper, allSecObs, secObs,
                          SectionObservationValidation.Validate_SECOBS_LACP6_METER,
                          ValidateSectionObservationDistance);
                    }
                    break;

                case "LACP-8M":
                    {
                        SectionObservationValidation.CheckPipeUsageAndInspPurpose(currentResult, secObs, pipeUsage, inspPurpose);

                        SectionObservationValidation.CheckPressurePipeOnlyCodes(currentResult, secObs, pipeUsage);

                        SectionObservationValidation.CheckContinuousDefectEnd(currentResult, secObs, allSecObs);

                        SectionObservationValidation.CheckDistanceOrDepth(currentResult, secObs.V_OBS_Distance);

                        ValidateLacpWithMethod(currentResult,
                          catHelper, allSecObs, secObs,
                          SectionObservationValidation.Validate_SECOBS_LACP6_METER,
                          ValidateSectionObservationDistance);
                    }
                    break;
            }

            // The same instance that came in is returned, carrying every message added above.
            return currentResult;
        }

        /// <summary>
        /// Shared PACP tail: the type-specific routine, then the distance callback with false, then
        /// the action-point-at-beginning and MWL checks. The return values of these calls are not
        /// used, and the received currentResult is returned.
        /// </summary>
        private static ValidationResult ValidatePacpWithMethod(ValidationResult currentResult,
                                                               CatalogHelper catHelper,
                                                               List<IObservation> allSecObs,
                                                               IObservation secObs,
                                                               Func<ValidationResult, List<IObservation>, IObservation, ValidationResult> validateMethod,
                                                               Func<ValidationResult, CatalogHelper, List<IObservation>, IObservation, bool, ValidationResult> ValidateSectionObservationDistance)
        {
            validateMethod(currentResult, allSecObs, secObs);

            ValidateSectionObservationDistance(currentResult, catHelper, allSecObs, secObs, false);

            SectionObservationValidation.HasActionPointAtBeginning(currentResult, catHelper, allSecObs);

            SectionObservationValidation.CheckMwlObservation(currentResult, catHelper, allSecObs, secObs);

            return currentResult;
        }

        /// <summary>
        /// Same sequence as the PACP form, except that the distance callback receives true.
        /// </summary>
        private static ValidationResult ValidateLacpWithMethod(ValidationResult currentResult,
                                                               CatalogHelper catHelper,
                                                               List<IObservation> allSecObs,
                                                               IObservation secObs,
                                                               Func<ValidationResult, List<IObservation>, IObservation, ValidationResult> validateMethod,
                                                               Func<ValidationResult, CatalogHelper, List<IObservation>, IObservation, bool, ValidationResult> ValidateSectionObservationDistance)
        {
            validateMethod(currentResult, allSecObs, secObs);

            ValidateSectionObservationDistance(currentResult, catHelper, allSecObs, secObs, true);

            SectionObservationValidation.HasActionPointAtBeginning(currentResult, catHelper, allSecObs);

            SectionObservationValidation.CheckMwlObservation(currentResult, catHelper, allSecObs, secObs);

            return currentResult;
        }
    }
}

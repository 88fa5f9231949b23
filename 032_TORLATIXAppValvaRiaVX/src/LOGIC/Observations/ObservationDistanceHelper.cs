/*
 * Changes the distance (pipes) or depth (manholes) of one observation and then recomputes the
 * values that depend on it: the inspection's inspected length, the parent section length or node
 * depth, and each observation's remaining distance. SetNewDistance is the entry point. It runs
 * ValidDistanceForDefect before it changes any entity, then gathers the inspection's observations,
 * updates the inspected length and the parent length or depth, and finally recomputes the
 * distance-to-go values. GetUpdateData separately loads the entities and field names for a pipe or
 * node inspection. All changes are made on the entities of the passed context, and nothing here
 * saves that context.
 */
using TORLATIX.App.ValvaRia.VX.UI.ProjectView;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Helpers;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LOGIC;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Windows.Forms;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;
using ValvaRia.Validation.DataEntry.BRAREZA;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Observations
{
    internal static class ObservationDistanceHelper
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.GridContainer";
        private static object SenderForMessages = new object();

        /// <summary>
        /// Looks up the live observation and inspection (OBS_Deleted/INS_Deleted null) in the pipe
        /// or the node tables and throws InvalidOperationException if either is missing. The
        /// observations are cast to EntityObject so both kinds share one list type, and the
        /// distance fields are returned as property names for name-based access such as GetValue.
        /// </summary>
        public static UpdateDistanceData GetUpdateData(WCUSEREntities context, bool isPipe, Guid inspectionPk, Guid observationId)
        {
            if (isPipe)
            {
                var modifiedObs = context.SECOBS.FirstOrDefault(obs => obs.OBS_Deleted == null && obs.OBS_PK == observationId);
                if (modifiedObs == null)
                {
                    throw new InvalidOperationException($"Failed to find observation with id = {observationId}");
                }

                var inspection = context.SECINSP.FirstOrDefault(i => i.INS_Deleted == null && i.INS_PK == inspectionPk);
                if (inspection == null)
                {
                    throw new InvalidOperationException($"Failed to find inspection with pk {inspectionPk}");
                }

                var section = inspection.SECTION;
                var observations = inspection.SECOBS.Where(o => o.OBS_Deleted == null).Cast<EntityObject>().ToList();

                return new UpdateDistanceData
                {
                    Parent = section,
                    Inspection = inspection,
                    ModifiedObservation = modifiedObs,
                    Observations = observations,
                    DistanceField = nameof(SECOBS.OBS_Distance),
                    DistanceToGoField = nameof(SECOBS.OBS_DistanceToGo),
                };
            }
            else
            {
                var modifiedObs = context.NODOBS.FirstOrDefault(obs => obs.OBS_Deleted == null && obs.OBS_PK == observationId);
                if (modifiedObs == null)
                {
                    throw new InvalidOperationException($"Failed to find observation with id = {observationId}");
                }
                var inspection = context.NODINSP.FirstOrDefault(n => n.INS_Deleted == null && n.INS_PK == inspectionPk);
                if (inspection == null)
                {
                    throw new InvalidOperationException($"Failed to find inspection with pk {inspectionPk}");
                }

                var node = inspection.NODE;
                var observations = inspection.NODOBS.Where(o => o.OBS_Deleted == null).Cast<EntityObject>().ToList();

                // Node observations carry depth rather than distance, so the depth property names
                // are returned here.
                return new UpdateDistanceData
                {
                    Parent = node,
                    Inspection = inspection,
                    ModifiedObservation = modifiedObs,
                    Observations = observations,
                    DistanceField = nameof(NODOBS.OBS_Depth),
                    DistanceToGoField = nameof(NODOBS.OBS_DepthToGo),
                };
            }
        }

        /// <summary>
        /// Returns SetDistanceResult(success, lengthChanged, distanceToGoChanged). When validation
        /// fails it only shows the joined messages in a warning box and returns all false, with no
        /// entity touched.
        /// </summary>
        public static SetDistanceResult SetNewDistance(WCUSEREntities context, IObservationObjectModel obsModel, IObservation modifiedObs, decimal distance)
        {
            // Check if distance is valid for defect type
            var validateResult = ValidDistanceForDefect(obsModel, modifiedObs, distance);
            if (!validateResult.IsValid)
            {
                VXMessageBox.Show(string.Join($"{Environment.NewLine}{Environment.NewLine}", validateResult.Messages),
                    TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return new SetDistanceResult(false, false, false);
            }

            // The new value is written before the observations are gathered, so it counts in the
            // max and min below when the list holds this instance.
            modifiedObs.V_OBS_Distance = distance;

            var observations = GetCurrentObservations(context, modifiedObs);

            // Max skips null distances and gives null when all are null, which becomes
            // decimal.MinValue and is then raised to the new distance. For example, distances 3,
            // 12 and null with a new distance of 15 give 15.
            decimal maxDistance = observations.Max(observation => observation.V_OBS_Distance) ?? decimal.MinValue;
            if (maxDistance < distance)
            {
                maxDistance = distance;
            }

            // If DistanceFrom is set below the Start with the first Start defect we adjust the translation so that it is bigger than 0
            decimal minDistance = observations.Min(observation => observation.V_OBS_Distance) ?? 0.0m;
            if (minDistance < 0.0m && obsModel.Template.Name.ToUpper().Contains("ISYBAU"))
            {
                maxDistance = maxDistance + minDistance * (-1);
            }

            // The flag is true when the inspection's inspected length was rewritten, and that
            // decides whether every observation's distance-to-go is recomputed.
            bool distanceToGoChanged = UpdateInspectedLength(distance, observations, modifiedObs);

            decimal? inspectionLengthDecimal = modifiedObs.ParentInspection.INS_InspectedLength;
            var val = inspectionLengthDecimal.Value;
            // For pipes the parent section length is updated; for manholes the node's depth to
            // invert is updated. Both updates use the total computed above.
            bool lengthChanged = obsModel.IsPipe ?
                UpdateSectionLength((SECTION)modifiedObs.ParentInspection.ParentMainObject, maxDistance) :
                UpdateNodeDepth(context, (NODE)modifiedObs.ParentInspection.ParentMainObject, maxDistance);

            if (distanceToGoChanged)
            {
                if (!obsModel.IsPipe)
                {
                    // For nodes, remaining depth is measured to the depth to invert when that
                    // depth is deeper than the total. For example, a total of 2.4 and a depth to
                    // invert of 3.0 give an observation at 1.0 a remaining depth of 2.0.
                    decimal depthToInvert = ((NODE)modifiedObs.ParentInspection.ParentMainObject).OBJ_DepthToInvert ?? 0.0m;
                    maxDistance = maxDistance < depthToInvert ? depthToInvert : maxDistance;
                }
                AdjustDistanceToGo(observations, modifiedObs, maxDistance);
            }
            else
            {
                // If the inspected length is unchanged, only the edited observation gets a new
                // remaining distance, for example 22 - 15 = 7.
                modifiedObs.V_OBS_DistanceToGo = maxDistance - modifiedObs.V_OBS_Distance;
            }

            if (obsModel.IsPipe)
            {
                // The cast to SECOBS holds because this path runs only for pipe observations.
                AutoCreateLateralsService.MaintainObservationLateralConnection(observations.Cast<SECOBS>());
            }

            return new SetDistanceResult(true, lengthChanged, distanceToGoChanged);
        }

        /// <summary>
        /// Reads the inspection's live observations from the table that matches the runtime type of
        /// modifiedObs. AsEnumerable moves the interface cast into memory. The modified observation
        /// is appended when no row with its primary key was returned.
        /// </summary>
        private static List<IObservation> GetCurrentObservations(WCUSEREntities context, IObservation modifiedObs)
        {
            List<IObservation> observations;
            if (modifiedObs is SECOBS)
            {
                observations = context.SECOBS
                    .Where(observation => observation.OBS_Inspection_FK == modifiedObs.OBS_Inspection_FK && observation.OBS_Deleted == null)
                    .AsEnumerable()
                    .Cast<IObservation>()
                    .ToList();
            }
            else
            {
                observations = context.NODOBS
                    .Where(observation => observation.OBS_Inspection_FK == modifiedObs.OBS_Inspection_FK && observation.OBS_Deleted == null)
                    .AsEnumerable()
                    .Cast<IObservation>()
                    .ToList();
            }

            if (observations.All(observation => observation.OBS_PK != modifiedObs.OBS_PK))
            {
                observations.Add(modifiedObs);
            }

            return observations;
        }

        /// <summary>
        /// Null length counts as 0. With GeneralSettings_AlwaysUpdateSectionLength on, the length
        /// follows maxDistance whenever they differ, so it can shrink. With the setting off it only
        /// grows. For example, length 50 and max 42 give 42 (true) with the setting on, and 50
        /// unchanged (false) with it off.
        /// </summary>
        private static bool UpdateSectionLength(SECTION section, decimal maxDistance)
        {
            bool lengthChanged = false;

            decimal sectionLength = section.OBJ_Length ?? 0.0m;
            if (UISettings.Current.GeneralSettings_AlwaysUpdateSectionLength)
            {
                if (sectionLength != maxDistance)
                {
                    lengthChanged = true;
                    section.OBJ_Length = maxDistance;
                }
            }
            else
            {
                if (sectionLength < maxDistance)
                {
                    lengthChanged = true;
                    section.OBJ_Length = maxDistance;
                }
            }

            return lengthChanged;
        }

        /// <summary>
        /// Returns false without a change when imported-geometry protection is on and the node is
        /// protected; the protection check takes into account whether a stored baseline exists for
        /// the node. Otherwise the depth to invert only grows, with null treated as 0.
        /// </summary>
        private static bool UpdateNodeDepth(WCUSEREntities context, NODE node, decimal depth)
        {
            var lengthChanged = false;

            // Protected imported node geometry is left unchanged if the setting is enabled
            var autoProtectSetting = UISettings.Current?.GeneralSettings_ProtectImportedNodeGeometry ?? false;
            if (autoProtectSetting && ImportedNodeProtection.IsProtectedImportedNode(node, ImportedGeometryMetadataStore.HasBaseline(context, node.OBJ_PK)))
            {
                return false;
            }

            if ((node.OBJ_DepthToInvert ?? 0.0m) < depth)
            {
                node.OBJ_DepthToInvert = depth;
                lengthChanged = true;
            }

            return lengthChanged;
        }

        /// <summary>
        /// Orders by the distance field named in distanceField, then by OBS_TimeCtr, then by
        /// OBS_TimeStamp. All three are read by property name, so the same code serves pipe and
        /// node entities.
        /// </summary>
        private static IOrderedEnumerable<EntityObject> OrderObservations(List<EntityObject> observations, string distanceField)
        {
            return observations
                .OrderBy(obs => obs.GetValue(distanceField))
                .ThenBy(obs => obs.GetValue(nameof(SECOBS.OBS_TimeCtr)))
                // ReSharper disable once PossiblyMistakenUseOfParamsMethod
                .ThenBy(obs => obs.GetValue(nameof(SECOBS.OBS_TimeStamp)));
        }

        /// <summary>
        /// Sets remaining distance to totalLength minus distance, or null where the distance is
        /// null. The modified observation is set explicitly as well, so it gets the value even if
        /// the list holds another instance with the same key.
        /// </summary>
        private static void AdjustDistanceToGo(IEnumerable<IObservation> observations, IObservation modifiedObs, decimal totalLength)
        {
            modifiedObs.V_OBS_DistanceToGo = modifiedObs.V_OBS_Distance is { } distance ? (totalLength - distance) : (decimal?)null;

            foreach (IObservation observation in observations)
            {
                observation.V_OBS_DistanceToGo = observation.V_OBS_Distance is { } distanceV ? (totalLength - distanceV) : (decimal?)null;
            }
        }

        /// <summary>
        /// An observation counts as continuous when both OBS_CD_Code1 and OBS_CD_Code2 are
        /// non-empty.
        /// </summary>
        private static bool IsContinousDefect(IObservation observation)
             => !String.IsNullOrEmpty(observation.OBS_CD_Code2) && !String.IsNullOrEmpty(observation.OBS_CD_Code1);

        /// <summary>
        /// With no object model, the method returns a fresh ValidationResult without running any
        /// check. It is called before SetNewDistance writes the value, so V_OBS_Distance still
        /// holds the old distance here.
        /// </summary>
        public static ValidationResult ValidDistanceForDefect(
            IObservationObjectModel obsModel,
            IObservation modifiedObs,
            decimal distance)
        {
            var check = new ValidationResult();

            if (obsModel == null)
            {
                return check;
            }

            string Tpl_Key = obsModel.Template.Name.ToUpperInvariant();

            // The BRAREZA distance range check applies only to templates whose name contains "-8"
            // and one of PACP, LACP or MACP; the names are compared in upper case.
            if (Tpl_Key.Contains("-8") && (Tpl_Key.Contains("PACP") || Tpl_Key.Contains("LACP") || Tpl_Key.Contains("MACP")))
            {
                check = BrarezaDataEntryValidation.CheckDistanceOrDepth(check, distance);
            }

            if (modifiedObs != null && IsContinousDefect(modifiedObs))
            {
                // The stored distance before the edit, with null treated as 0, is passed on so the
                // continuous-defect rules can compare it with the new one.
                decimal oldDistance = modifiedObs.V_OBS_Distance ?? 0.0m;
                ValidateDistanceForContinuousDefect(check, obsModel, modifiedObs, distance, oldDistance, Tpl_Key);
            }

            return check;
        }

        /// <summary>
        /// Groups observations whose OBS_CD_Code1 matches the modified one from the second
        /// character on, ordered by OBS_SortOrder. Rules run only when more than one such
        /// observation exists. Manhole models get the MACP check, all others the PACP/LACP check,
        /// each given the template's unit.
        /// </summary>
        private static ValidationResult ValidateDistanceForContinuousDefect(ValidationResult currentResult,
                                                                            IObservationObjectModel obsModel,
                                                                            IObservation modifiedObs,
                                                                            decimal distance,
                                                                            decimal oldDistance,
                                                                            string tpl_Key)
        {
            // Get all observations with same base CD for xx-9/xx-10 validation
            var observationsWithSameCodeBase = obsModel.Observations.Select(obsRowModel => obsRowModel.DataObject as IObservation).Where(obs => !String.IsNullOrWhiteSpace(obs.OBS_CD_Code1) && obs.OBS_Deleted == null && obs.OBS_CD_Code1.Substring(1) == modifiedObs.OBS_CD_Code1.Substring(1)).OrderBy(obs => obs.OBS_SortOrder).ToList();

            if (observationsWithSameCodeBase.Count > 1)
            {
                string Unit = obsModel.Template.Unit();
                if (obsModel.BaseObjectType == SewerItemType.Manhole)
                {
                    currentResult = BrarezaDataEntryValidation.ValidateDistanceForContinuousDefectMacp(
                        currentResult,
                        modifiedObs,
                        distance,
                        oldDistance,
                        observationsWithSameCodeBase,
                        tpl_Key,
                        Unit);
                }
                else
                {
                    currentResult = BrarezaDataEntryValidation.ValidateDistanceForContinuousDefectPacpLacp(
                        currentResult,
                        modifiedObs,
                        distance,
                        oldDistance,
                        observationsWithSameCodeBase,
                        tpl_Key,
                        Unit);
                }
            }

            return currentResult;
        }

        /// <summary>
        /// The span is max minus min over the other observations plus the new distance. In the max,
        /// a null distance counts as the new distance; the min skips nulls and falls back to 0.
        /// With no other observations the span is the new distance. For example, others at 2 and 30
        /// with a new value of 35 give 33, and others at -1.5 and 10 with a new value of 4 give
        /// 11.5.
        /// </summary>
        private static bool UpdateInspectedLength(decimal distance, IEnumerable<IObservation> observations, IObservation modifiedObs)
        {
            // Primary Key of modified observation
            Guid modifiedObsId = modifiedObs.OBS_PK;
            bool distanceToGoChanged = false;

            // Observations excluding the modified observation
            var otherObservations = observations.Where(observation => observation.OBS_PK != modifiedObsId).ToList();
            // Maximum distance of observations plus modified observation

            decimal maxDistance = otherObservations.Count == 0 ? distance : otherObservations.Max(observation => observation.V_OBS_Distance ?? distance);
            decimal minDistance = otherObservations.Count == 0 ? 0.0m : (otherObservations.Min(observation => observation.V_OBS_Distance) ?? 0.0m);

            if (minDistance > distance)
            {
                minDistance = distance;
            }

            if (maxDistance < distance)
            {
                maxDistance = distance;
            }
            decimal inspectedLength = maxDistance - minDistance;

            // Check if inspection length needs to be adjusted
            if (modifiedObs.ParentInspection.INS_InspectedLength != inspectedLength)
            {
                // The new span is written only when it differs, and true is returned only in that
                // case.
                modifiedObs.ParentInspection.INS_InspectedLength = inspectedLength;
                distanceToGoChanged = true;
            }

            return distanceToGoChanged;
        }
    }
}

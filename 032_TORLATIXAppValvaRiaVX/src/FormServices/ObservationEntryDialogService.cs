/*
 * Static helpers behind an observation-entry dialog. They read an inspection's parent data and
 * observation counts in short calls through `UserDatabase.ExecuteFunc`, and they work out
 * continuous-defect (CD) numbers from CD codes. They also link an observation to laterals,
 * connection nodes and covers inside a `WCUSEREntities` context that the caller passes in. Node
 * and section inspections take parallel branches, choosing `NODINSP`/`NODOBS` or
 * `SECINSP`/`SECOBS` by a flag. `LoadParentInfo` builds the `ObservationParentInfo` that the count
 * and load methods take as input. The context-based methods only add or change tracked objects,
 * and nothing is written until the caller saves, for example through `SaveAndSendMessages`.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.ObservationCreator;
using TORLATIX.App.ValvaRia.VX.OBS_CONTROLS;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.LOGIC.AutoCreateLateral;
using TORLATIX.ValvaRia.Plugin;

using static TORLATIX.ValvaRia.ObjectContextChangeHandlingExtensions;
using Standards = TORLATIX.ValvaRia.Standards;

namespace TORLATIX.App.ValvaRia.VX.FormServices
{
    /// <summary>
    /// Holds no state of its own; every method reads `WCProject.CurrentProject` or works on the
    /// arguments it is given.
    /// </summary>
    internal static class ObservationEntryDialogService
    {
        /// <summary>
        /// Drops the first character of a CD code and keeps the rest as text, so "A05" gives "05".
        /// Null, blank or one-character codes give an empty string. Callers compare the result as a
        /// string, so "05" and "5" count as different numbers.
        /// </summary>
        public static string GetContDefectNumber(string obscdCode1)
        {
            if (string.IsNullOrWhiteSpace(obscdCode1) || obscdCode1.Length < 2)
                return string.Empty;
            return obscdCode1.Substring(1);
        }

        /// <summary>
        /// Returns the larger of `num` and the number after the first character, trimmed; for
        /// example num 7 and "B12" give 12. Codes of length one or less leave `num` unchanged. A
        /// non-numeric tail makes `Convert.ToInt32` throw.
        /// </summary>
        public static int HighestCDNumber(int num, string obscdCode1)
        {
            if (string.IsNullOrWhiteSpace(obscdCode1) || obscdCode1.Length <= 1)
                return num;
            return Math.Max(num, Convert.ToInt32(obscdCode1.Substring(1).Trim()));
        }

        /// <summary>
        /// Tests the IsStart bit of the nullable code-type flags through `CoreLib.BitMaskTest`.
        /// </summary>
        public static bool IsStartTypeFlag(long? codeTypeFlag)
        {
            return CoreLib.BitMaskTest(codeTypeFlag, (long)Standards.CodeTypeFlag.IsStart);
        }

        /// <summary>
        /// "Completed" needs every bit of `IsCompletedMask` to be set, not just one. Abandoned
        /// needs all bits of `IsAbandoned`.
        /// </summary>
        public static bool CheckIsCompletedOrAbandoned(long typeFlags)
        {
            Standards.CodeTypeFlag flags = (Standards.CodeTypeFlag)typeFlags;
            return (flags & Standards.CodeTypeFlag.IsCompletedMask) == Standards.CodeTypeFlag.IsCompletedMask ||
                   (flags & Standards.CodeTypeFlag.IsAbandoned) == Standards.CodeTypeFlag.IsAbandoned;
        }

        /// <summary>
        /// Compares country codes exactly and case-sensitively, so only these three values copy the
        /// water level.
        /// </summary>
        public static bool ShouldCopyWaterLevelFromPreviousObservations(Standards.Catalog catalog)
        {
            return catalog.Country == "S" || catalog.Country == "FIN" || catalog.Country == "EST";
        }

        /// <summary>
        /// Only observations that already exist lose the dummy mark; a new observation keeps its
        /// flag.
        /// </summary>
        public static void ResetDummyObservation(IObservation observation, bool isNewObservation)
        {
            if (!isNewObservation && observation.V_IsDummyObservation)
                observation.V_IsDummyObservation = false;
        }

        /// <summary>
        /// Clearing the deletion marker makes the observation count again in every query here that
        /// filters on `OBS_Deleted == null`.
        /// </summary>
        public static void MarkAsNotDeleted(IObservation observation)
        {
            if (observation == null) return;
            observation.OBS_Deleted = null;
        }

        /// <summary>
        /// Any inspection whose runtime type is not `NODINSP` is treated as a section inspection.
        /// </summary>
        public static ObservationParentInfo LoadParentInfo(IObjectInspection inspection)
        {
            return LoadParentInfo(inspection.INS_PK, inspection is NODINSP);
        }

        /// <summary>
        /// Returns null when no inspection row has the id. Node inspections get no lateral flag and
        /// no node references. Section inspections also get the keys of the from and to nodes, and
        /// are marked lateral when the section type is "LAT".
        /// </summary>
        public static ObservationParentInfo LoadParentInfo(Guid inspectionId, bool isNodeInspection)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                if (isNodeInspection)
                {
                    var data = context.NODINSP.Where(i => i.INS_PK == inspectionId).Select(i => new { i.INS_InspectionDir, i.INS_Node_FK }).FirstOrDefault();
                    if (data == null) return null;
                    return new ObservationParentInfo(inspectionId, true, data.INS_InspectionDir, data.INS_Node_FK, false, null, null, null, null);
                }
                else
                {
                    // The projection loads only the needed columns, reaching the section's type
                    // and node references through the navigation property.
                    var sectionData = context.SECINSP.Where(i => i.INS_PK == inspectionId)
                        .Select(i => new { i.INS_InspectionDir, i.INS_Section_FK, ObjType = i.SECTION.OBJ_Type, i.SECTION.OBJ_FromNode_REF, i.SECTION.OBJ_ToNode_REF })
                        .FirstOrDefault();
                    if (sectionData == null) return null;
                    
                    // Each key is a separate query. A key is null when the reference is null or no
                    // node matches it.
                    string fromNodeKey = sectionData.OBJ_FromNode_REF == null ? null :
                        (from n in context.NODE where n.OBJ_PK == sectionData.OBJ_FromNode_REF select n.OBJ_Key).FirstOrDefault();
                    string toNodeKey = sectionData.OBJ_ToNode_REF == null ? null :
                        (from n in context.NODE where n.OBJ_PK == sectionData.OBJ_ToNode_REF select n.OBJ_Key).FirstOrDefault();

                    return new ObservationParentInfo(inspectionId, false, sectionData.INS_InspectionDir, sectionData.INS_Section_FK, 
                        sectionData.ObjType == "LAT", 
                        sectionData.OBJ_FromNode_REF, sectionData.OBJ_ToNode_REF, fromNodeKey, toNodeKey);
                }
            });
        }

        /// <summary>
        /// For node inspections the "length" is the node's depth to invert; otherwise it is the
        /// section length. Null if the object is not found.
        /// </summary>
        public static decimal? GetMainObjectLength(ObservationParentInfo parentInfo)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                if (parentInfo.IsNodeInspection)
                    return (from n in context.NODE where n.OBJ_PK == parentInfo.MainObjectId select n.OBJ_DepthToInvert).FirstOrDefault();
                return (from s in context.SECTION where s.OBJ_PK == parentInfo.MainObjectId select s.OBJ_Length).FirstOrDefault();
            });
        }

        /// <summary>
        /// Active means `OBS_Deleted` is null. Rows are loaded first, and the dummy filter is
        /// applied in memory on the loaded entities.
        /// </summary>
        public static int CountActiveObservations(ObservationParentInfo parentInfo, bool excludeDummy = false)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                if (parentInfo.IsNodeInspection)
                {
                    var list = context.NODOBS.Where(o => o.OBS_Inspection_FK == parentInfo.InspectionId && o.OBS_Deleted == null).ToList();
                    return excludeDummy ? list.Count(o => !o.V_IsDummyObservation) : list.Count;
                }
                else
                {
                    var list = context.SECOBS.Where(o => o.OBS_Inspection_FK == parentInfo.InspectionId && o.OBS_Deleted == null).ToList();
                    return excludeDummy ? list.Count(o => !o.V_IsDummyObservation) : list.Count;
                }
            });
        }

        /// <summary>
        /// Counts deleted observations as well, in the database.
        /// </summary>
        public static int CountAllObservations(ObservationParentInfo parentInfo)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                if (parentInfo.IsNodeInspection)
                    return context.NODOBS.Count(o => o.OBS_Inspection_FK == parentInfo.InspectionId);
                return context.SECOBS.Count(o => o.OBS_Inspection_FK == parentInfo.InspectionId);
            });
        }

        /// <summary>
        /// Counts in the database only active observations whose operation code equals `opCode`
        /// exactly.
        /// </summary>
        public static int CountActiveObservationsWithOpCode(ObservationParentInfo parentInfo, string opCode)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                if (parentInfo.IsNodeInspection)
                    return context.NODOBS.Count(o => o.OBS_Inspection_FK == parentInfo.InspectionId && o.OBS_Deleted == null && o.OBS_OpCode == opCode);
                return context.SECOBS.Count(o => o.OBS_Inspection_FK == parentInfo.InspectionId && o.OBS_Deleted == null && o.OBS_OpCode == opCode);
            });
        }

        /// <summary>
        /// Node observations are positioned by depth and section observations by distance. Both
        /// lists hold only active observations.
        /// </summary>
        public static List<object> LoadOpenContDefects(ObservationParentInfo parentInfo)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                var result = new List<object>();
                if (parentInfo.IsNodeInspection)
                {
                    var list = context.NODOBS.Where(o => o.OBS_Inspection_FK == parentInfo.InspectionId && o.OBS_Deleted == null).ToList();
                    GetAllOpenContDefects(result, list, t => t.V_OBS_OpenContDefect, t => t.OBS_CD_Code1, t => t.OBS_CD_Code2, t => t.OBS_Depth);
                }
                else
                {
                    var list = context.SECOBS.Where(o => o.OBS_Inspection_FK == parentInfo.InspectionId && o.OBS_Deleted == null).ToList();
                    GetAllOpenContDefects(result, list, t => t.V_OBS_OpenContDefect, t => t.OBS_CD_Code1, t => t.OBS_CD_Code2, t => t.OBS_Distance);
                }
                return result;
            });
        }

        public static IObservation LoadObservation(Guid observationId, bool isNodeInspection)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                if (isNodeInspection)
                    return context.NODOBS.FirstOrDefault(o => o.OBS_PK == observationId) as IObservation;
                return context.SECOBS.FirstOrDefault(o => o.OBS_PK == observationId) as IObservation;
            });
        }

        public static IObservation FindDummyObservation(Guid inspectionId, bool isNodeInspection)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                if (isNodeInspection)
                    return context.NODOBS.Where(o => o.OBS_Inspection_FK == inspectionId && o.OBS_Deleted == null).ToList().FirstOrDefault(o => o.V_IsDummyObservation) as IObservation;
                return context.SECOBS.Where(o => o.OBS_Inspection_FK == inspectionId && o.OBS_Deleted == null).ToList().FirstOrDefault(o => o.V_IsDummyObservation) as IObservation;
            });
        }

        /// <summary>
        /// For each open observation whose second CD code is "1" (a start), gathers every
        /// observation with the same CD number, skipping second code "9". It then adds the one at
        /// the greatest position. Example: start A03 at 2.0 m and B03 at 5.5 m add the B03
        /// observation. The start matches its own number, so at least the start is added. Starts
        /// with an empty CD number add nothing.
        /// </summary>
        public static void GetAllOpenContDefects<T>(List<object> result, List<T> observations, 
            Func<T, bool> get_V_OBS_OpenContDefect, 
            Func<T, string> get_OBS_CD_Code1, 
            Func<T, string> get_OBS_CD_Code2, 
            Func<T, decimal?> get_OBS_Distance)
        {
            foreach (var observation in observations.Where(t => get_V_OBS_OpenContDefect(t) == true && get_OBS_CD_Code2(t) == "1"))
            {
                var observationToAdd = observation;
                var currentContDefectNmrString = GetContDefectNumber(get_OBS_CD_Code1(observation));
                if (currentContDefectNmrString.Length > 0)
                {
                    // The number is compared without the first character, so codes with different
                    // leading letters but the same digits belong to one defect.
                    var contDefects = observations.Where(t => GetContDefectNumber(get_OBS_CD_Code1(t)) == currentContDefectNmrString && get_OBS_CD_Code2(t) != "9")
                        .OrderBy(t => CoreLib.DataField(get_OBS_Distance(t))).ToList();

                    if (contDefects.Count > 0)
                        observationToAdd = contDefects[contDefects.Count - 1];

                    result.Add(observationToAdd);
                }
            }
        }

        /// <summary>
        /// When the internal code is set, is not "1" and a start number is given, the start's
        /// number is reused: itemEx "B" and "03" give "B03". Otherwise an edited observation keeps
        /// the number from its own Code1. A new one takes the highest number among starts (second
        /// code "1") plus one, padded to two digits: starts A01 and A04 give itemEx + "05".
        /// </summary>
        public static void SetCD(string itemEx, string cdInternal, string startContDefectNumber, IEnumerable<IObservation> inspectionObservations, IObservation observationToEdit, out string propCD)
        {
            if (!string.IsNullOrWhiteSpace(cdInternal) && cdInternal != "1" && startContDefectNumber != string.Empty)
            {
                propCD = itemEx + startContDefectNumber;
            }
            else
            {
                int maxContDefectNmr = 0;
                if (observationToEdit != null && !string.IsNullOrEmpty(observationToEdit.OBS_CD_Code1))
                {
                    // Parses the existing code the same way as `HighestCDNumber`, throwing if the
                    // part after the first character is not numeric.
                    maxContDefectNmr = Convert.ToInt32(observationToEdit.OBS_CD_Code1.Substring(1).Trim());
                }
                else
                {
                    foreach (var obs in inspectionObservations.Where(o => o.OBS_CD_Code2 == "1"))
                    {
                        maxContDefectNmr = HighestCDNumber(maxContDefectNmr, obs.OBS_CD_Code1);
                    }
                    maxContDefectNmr++;
                }
                // The "00" format pads to two digits but does not cap: 100 stays "100".
                propCD = itemEx + maxContDefectNmr.ToString("00");
            }
        }

        /// <summary>
        /// Walks all observations of the same inspection by distance, then sort order, and stops at
        /// the first one beyond this observation. It keeps the last non-null water level seen.
        /// Example: 10 at 0 m, null at 3 m, 20 at 6 m; an observation at 5 m gets 10. If none is
        /// found, null overwrites the current value.
        /// </summary>
        public static void CopyWaterLevelFromPreviousObservations(SECOBS obs)
        {
            decimal? result = null;
            foreach (var entity in obs.SECINSP.SECOBS.OrderBy(x => x.OBS_Distance).ThenBy(x => x.OBS_SortOrder))
            {
                // A lifted comparison with a null distance is false, so entries without a distance
                // never stop the loop. Null distances sort first.
                if (entity.OBS_Distance > obs.OBS_Distance)
                    break;
                if (entity.OBS_WaterLevel != null)
                    result = entity.OBS_WaterLevel;
            }
            obs.OBS_WaterLevel = result;
        }

        /// <summary>
        /// Deleted sections are ignored; null if no live section has the key.
        /// </summary>
        public static Guid? FindSectionPKFromKey(WCUSEREntities ctx, string key)
        {
            return ctx.SECTION.FirstOrDefault(s => s.OBJ_Deleted == null && s.OBJ_Key == key)?.OBJ_PK;
        }

        public static Guid? FindNodePKFromKey(WCUSEREntities ctx, string key)
        {
            return ctx.NODE.FirstOrDefault(s => s.OBJ_Deleted == null && s.OBJ_Key == key)?.OBJ_PK;
        }

        /// <summary>
        /// Numbers nodes that the context holds in the Added state, continuing from the highest
        /// sort order stored in the database. Pending nodes are not seen by that Max query.
        /// Example: max 7 and two added nodes give 8 and 9; an empty table or all-null orders start
        /// at 1. Returns the renumbered nodes so the caller can use them.
        /// </summary>
        public static List<NODE> UpdateNodeSortOrder(WCUSEREntities ctx)
        {
            var modifiedNodes = ctx.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added)
                .Where(x => x.Entity is NODE).Select(x => (NODE)x.Entity).ToList();
            int order = ctx.NODE.Max(x => x.OBJ_SortOrder) ?? 0;
            modifiedNodes.ForEach(x =>
            {
                x.OBJ_SortOrder = ++order;
            });
            return modifiedNodes;
        }

        /// <summary>
        /// The count is stored as text and covers only non-deleted observations that
        /// `ResetSortOrderHandler` classes as lateral. Node inspections are left unchanged.
        /// </summary>
        public static void SetInspectionLateralNumber(IObjectInspection parentInspection)
        {
            if (parentInspection is SECINSP secInsp)
            {
                secInsp.INS_SatNo = secInsp.SECOBS.Count(obs => 
                    !obs.OBS_Deleted.HasValue && 
                    ResetSortOrderHandler.IsLateralOpCodeType(obs)).ToString();
            }
        }

        /// <summary>
        /// Returns false when the catalog has no creator or the creator declines the observation. A
        /// created observation is only added to the context, not saved.
        /// </summary>
        public static bool AutoGenerateObservation(Standards.CatalogHelper catalog, SECOBS currentObs, WCUSEREntities ctx)
        {
            var creator = ObservationCreator.GetObservationCreator(catalog.Catalog);
            if (creator != null && creator.CanCreate(currentObs))
            {
                ctx.SECOBS.AddObject(creator.CreateNew(currentObs, ctx));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps catalog column ids of the form "COL_ID_OBS_X" to the entity property "OBS_X",
        /// looked up in the schema by the type name of T; for example "COL_ID_OBS_Q1_Value" gives
        /// "OBS_Q1_Value". Other ids and unknown properties are ignored.
        /// </summary>
        public static void MapObservationColumnId<T>(T obs, StoredField storedField, object value)
        {
            var columnId = storedField?.CatalogColumnID;
            if (columnId?.StartsWith("COL_ID_OBS_") == true)
            {
                var property = columnId.Replace("COL_ID_", "");
                property = DataDescriptor.SchemaWCUSER.GetSchemaObject(typeof(T).Name)?.GetSchemaProperty(property)?.Name;
                if (!string.IsNullOrEmpty(property))
                {
                    var adapter = TORLATIX.Core.PropertyCallAdapterProvider<T>.GetInstance(property);
                    if (adapter != null)
                    {
                        try
                        {
                            // `value` is only tested for emptiness, which writes null. Otherwise
                            // the typed getter of `storedField` supplies what is stored, chosen by
                            // its field type. Any exception during the set is logged and
                            // swallowed.
                            if (value == null || string.IsNullOrEmpty(Convert.ToString(value)))
                                adapter.InvokeSet(obs, null);
                            else if (storedField.Type == StoredField.FieldType.t_bool)
                                adapter?.InvokeSet(obs, storedField.GetValueBool);
                            else if (storedField.Type == StoredField.FieldType.t_decimal)
                                adapter?.InvokeSet(obs, storedField.GetValueDecimal);
                            else if (storedField.Type == StoredField.FieldType.t_int)
                                adapter?.InvokeSet(obs, storedField.GetValueInt);
                            else
                                adapter?.InvokeSet(obs, storedField.GetValueString);
                        }
                        catch (Exception e)
                        {
                            Logger.Get(typeof(ObservationEntryDialogService).Name, VXComponent.OBSERVATIONS).Exception(e, "");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the model's `InspectionId` across the save: if the save changes it, the old id is
        /// written back on a section or node model.
        /// </summary>
        public static void SaveAndSendMessages(IObservationObjectModel model, WCUSEREntities ctx)
        {
            var oldInspId = model.InspectionId;
            ctx.SaveAndSendMessages();
            var newInspId = model.InspectionId;
            if (oldInspId != newInspId)
            {
                if (model is ISectionObjectModel sectionModel)
                    sectionModel.InspectionId = oldInspId;
                else if (model is INodeObjectModel nodeModel)
                    nodeModel.InspectionId = oldInspId;
            }
        }

        /// <summary>
        /// Applies only to a new live-video observation that has the start flag. If no other active
        /// observation of the same inspection is a start, the inspection's start date and time are
        /// set from the observation's timestamp, or the current time if it has none. Returns the
        /// inspection id when it changed this way, otherwise null.
        /// </summary>
        public static Guid? UpdateInspectionStartDateTime(IObservation observation, bool isNewObservation, bool isLiveVideo, WCUSEREntities ctx, IObjectInspection inspection)
        {
            if (isNewObservation && isLiveVideo && IsStartTypeFlag(observation.OBS_CodeTypeFlags))
            {
                List<long?> typeFlags;
                // Excludes the observation itself by key, so its own start flag does not block the
                // update.
                if (observation is SECOBS)
                    typeFlags = ctx.SECOBS.Where(obs => obs.OBS_Deleted == null && obs.OBS_PK != observation.OBS_PK && obs.OBS_Inspection_FK == inspection.INS_PK).Select(obs => obs.OBS_CodeTypeFlags).ToList();
                else
                {
                    typeFlags = ctx.NODOBS.Where(obs => obs.OBS_Deleted == null && obs.OBS_PK != observation.OBS_PK && obs.OBS_Inspection_FK == inspection.INS_PK).Select(obs => obs.OBS_CodeTypeFlags).ToList();
                }

                if (!typeFlags.Any(val => IsStartTypeFlag(val)))
                {
                    inspection.INS_StartDate = inspection.INS_StartTime = observation.OBS_TimeStamp.HasValue ? observation.OBS_TimeStamp : DateTime.Now;
                    return inspection.INS_PK;
                }
            }
            return null;
        }

        /// <summary>
        /// `keyOrGuid` is either a node id or a node key. An empty value does nothing.
        /// </summary>
        public static void SetObservationEntry(string keyOrGuid, SECOBS observation, WCUSEREntities ctx, IObjectInspection parentInspection)
        {
            if (string.IsNullOrEmpty(keyOrGuid)) return;

            // An unparsable value leaves `connectionId` as `Guid.Empty`, which routes to the key
            // lookup below.
            Guid.TryParse(keyOrGuid, out var connectionId);

            NODE connectionNode = null;
            if (observation.SECINSP == null)
            {
                observation.SECINSP = (SECINSP)parentInspection;
            }

            if (connectionId == Guid.Empty)
            {
                // Nodes of type "CON" are skipped. If no other node has the key, a new node is
                // created and added to the context.
                connectionNode = ctx.NODE.FirstOrDefault(x => x.OBJ_Key == keyOrGuid && x.OBJ_Type != "CON");

                if (connectionNode == null)
                    connectionNode = CreateConnectionNode(keyOrGuid, ctx);
            }
            else
                connectionNode = ctx.NODE.FirstOrDefault(x => x.OBJ_PK == connectionId);

            var extender = new AutoCreateConnectionsObservationEntryExtender()
            {
                NewObjectCreatorMethod = (type) => WCProject.CurrentProject.ObjectCreator.New(type),
                Observation = observation,
                ConnectionNode = connectionNode,
                ForbiddenNames = AutoCreateLateralProperties.GetForbiddenNames(ctx),
            };
            // The extender runs after its inputs are set. Its results are then copied onto the
            // observation, and each reference becomes null when the extender leaves that object
            // unset.
            AutoCreateLateralsService.ExecuteObservationEntryExtender(WCProject.CurrentProject.ThisProject, WCProject.CurrentProject.UserDatabase, extender);

            observation.OBS_Entry_REF = extender.ConnectorNode?.OBJ_PK;
            observation.OBS_ConnectedNode_REF = extender.ConnectionNode?.OBJ_PK;
            observation.OBS_LateralSection_REF = extender.Lateral?.OBJ_PK;
        }

        /// <summary>
        /// The node is only added to the context under the current project; saving is up to the
        /// caller.
        /// </summary>
        public static NODE CreateConnectionNode(string keyOrGuid, WCUSEREntities ctx)
        {
            var connectionNode = WCProject.CurrentProject.ObjectCreator.NewNode("NOD", true, true, "TVI");
            connectionNode.OBJ_Key = keyOrGuid;
            connectionNode.OBJ_Project_FK = WCProject.CurrentProject.ThisProject.PRJ_PK;
            ctx.NODE.AddObject(connectionNode);
            return connectionNode;
        }

        /// <summary>
        /// Makes sure a section observation has a lateral section, a start node for that lateral,
        /// and a cover part on that node, creating whichever is missing. It then sets the cover
        /// size from Q1. Returns true when anything was created or the size was set.
        /// </summary>
        public static bool JSWACreateOrUpdateNodeType(SECOBS obs, WCUSEREntities ctx, CultureInfo culture)
        {
            var result = false;
            string lateralName = "";
            string covName = "";
            SECTION lateralSection = null;
            NODE node = null;
            NODPART cov = null;

            // The inspection reference is loaded on demand so the parent section and its node
            // references can be read below.
            if (!obs.SECINSPReference.IsLoaded)
            {
                obs.SECINSPReference.Load();
            }

            var thisSection = obs.SECINSP.SECTION;

            if (thisSection.OBJ_FromNode_REF != null)
            {
                lateralName = (ctx.NODE.Where(n => n.OBJ_PK == thisSection.OBJ_FromNode_REF).Select(n => n.OBJ_Key).FirstOrDefault() ?? string.Empty) + "-";
            }
            if (thisSection.OBJ_ToNode_REF != null)
            {
                var otherNode = ctx.NODE.Where(n => n.OBJ_PK == thisSection.OBJ_ToNode_REF).Select(n => n.OBJ_Key).FirstOrDefault() ?? string.Empty;
                lateralName += "-" + otherNode;
            }
            // With both keys present the name is "N1--N2"; this turns it into "N1-N2". The trims
            // handle the case where only one key exists.
            lateralName = lateralName.Replace("--", "-");
            lateralName = lateralName.TrimStart('-').TrimEnd('-');

            // Distance uses two decimals and the given culture's separator: "N1-N2" at 12.5
            // becomes "N1-N2_12.50" in an invariant culture.
            lateralName += string.Format(culture, "_{0:0.00}", obs.OBS_Distance);
            covName = lateralName;

            // LATERAL
            if (obs.OBS_LateralSection_REF != null)
                lateralSection = ctx.SECTION.Find(item => item.OBJ_PK == obs.OBS_LateralSection_REF);
            if (lateralSection == null)
            {
                lateralSection = WCProject.CurrentProject.ObjectCreator.New<SECTION>(true);
                lateralSection.OBJ_Key = lateralName;
                lateralSection.OBJ_Type = "LAT";
                ctx.SECTION.AddObject(lateralSection);
                obs.OBS_LateralSection_REF = lateralSection.OBJ_PK;
                result = true;
            }

            // NODE
            if (lateralSection.OBJ_FromNode_REF != null)
                node = ctx.NODE.Find(item => item.OBJ_PK == lateralSection.OBJ_FromNode_REF);
            if (node == null)
            {
                node = WCProject.CurrentProject.ObjectCreator.NewNode("NOD", true, true, "TVI");
                node.OBJ_Key = covName;
                ctx.NODE.AddObject(node);
                // A new node is linked only when the lateral had no from-node reference. A
                // reference to a node that was not found is left as it is.
                if (lateralSection.OBJ_FromNode_REF == null)
                    lateralSection.OBJ_FromNode_REF = node.OBJ_PK;
                result = true;
            }

            // NODPART COVERS
            if (node.V_OBJ_NODPART_COV_REF != null)
                cov = ctx.NODPART.Find(item => item.NOP_PK == node.V_OBJ_NODPART_COV_REF);

            // A new cover is created for the node's key with type "COV" and added to the context.
            if (cov == null)
            {
                cov = WCProject.CurrentProject.ObjectCreator.NewNodePart(node.OBJ_PK);
                cov.NOP_Type = "COV";
                ctx.NODPART.AddObject(cov);
                result = true;
            }

            if (!string.IsNullOrEmpty(obs.OBS_Q1_Value))
            {
                // Q1 is parsed with the invariant culture, so "1.5" uses a dot; non-numeric text
                // throws.
                cov.NOP_Size1 = Convert.ToDecimal(obs.OBS_Q1_Value, CultureInfo.InvariantCulture);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Runs the save-project plugins in Multi mode for the lateral section with the current
        /// section template. Observations with no lateral do nothing.
        /// </summary>
        public static void RunPluginsAfterSavingLateralFromObservation(SECOBS obs)
        {
            if (obs.OBS_LateralSection_REF != null)
            {
                PluginRunner.RunPlugins(new PluginContext(new PluginModelSaveProjectData()
                {
                    CurrentUserDatabase = WCProject.CurrentProject.UserDatabase,
                    SystemDatabase = WCProject.CurrentProject.SystemDatabase,
                    CurrentSectionId = obs.OBS_LateralSection_REF.Value,
                    CurrentTemplateKey = WCProject.CurrentProject.CurrentTemplateSection.Name,
                    CurrentTemplateId = WCProject.CurrentProject.CurrentTemplateSection.Id,
                }, PluginExecutionType.Multi));
            }
        }
    }
}

/*
 * Reads and writes the database rows behind 3D measurements: sections, nodes, inspections,
 * observations and measurement records. Each public method asks the injected delegate for the
 * current user database and runs its work inside `ExecuteFunc` or `ExecuteAction`, which pass a
 * `WCUSEREntities` context to a lambda. Writes end with `SaveAndSendMessages`. A measurement
 * starts with `AddMeasurementToDB`, which takes a backup and inserts the `SECMES` row;
 * `SaveMeasurement` and `SetOffsetsAndCameraPreset` then update its points and offsets, the stop
 * method stamps its end time, and `DeleteMeasurement` marks it deleted. Node edits that can touch
 * geometry go through `SaveNodeChange`, which adds an audit entry and broadcasts
 * `NodeCoordinatesChanged` before saving.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Data.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Helpers;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.LOGIC.CommonFeatures;
using ValvaRia.Measurement3D.Interfaces;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using ValvaRia.Backup;
using ValvaRia.Measurement3D.Models;
using ValvaRia.Measurement3D.VX;

namespace ValvaRia.Measurement3D.VX
{
    using Measurement3D = TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D;

    /// <summary>
    /// A process-wide handler is kept in `Instance` and swapped by `Reinitialize`. Most lookups
    /// skip rows whose deleted marker is set, but several setters and section lookups below do not
    /// filter on it.
    /// </summary>
    public class Measurement3DDatabaseHandler : IMeasurement3DDatabaseHandlerWithEntityRepository
    {
        /// <summary>
        /// Shared logger for the exception paths of the static helpers. The warning paths fetch a
        /// separate logger under `VXComponent.Logic` at the moment they log.
        /// </summary>
        private static readonly ILogger _logger = Logger.Get<Measurement3DDatabaseHandler>(VXComponent.LogicGeoSensor);

        private Action<Guid?, bool, bool, string> runValidationMethod;

        /// <summary>
        /// Invoked on every read of `UserDatabase`, so the handler always works against whatever
        /// database the delegate returns at call time.
        /// </summary>
        private Func<UserDatabase> userDatabaseInterface;

        /// <summary>
        /// Used to convert nodes for the measurement model, to convert node sizes into column
        /// units, and to decide which node column receives a connection subtype.
        /// </summary>
        protected ITemplateProvider templateProvider = null;
        /// <summary>
        /// Holds the handler made by the last `Reinitialize` call. Code that stored an earlier
        /// instance keeps using that older handler.
        /// </summary>
        public static Measurement3DDatabaseHandler Instance { get; private set; }

        /// <summary>
        /// Replaces the shared instance with a new handler built from the given delegates and
        /// returns it.
        /// </summary>
        public static Measurement3DDatabaseHandler Reinitialize(Func<UserDatabase> userDatabaseInterface, Action<Guid?, bool, bool, string> runValidation, TemplateProvider templateProvider)
        {
            Instance = new Measurement3DDatabaseHandler(userDatabaseInterface, runValidation, templateProvider);
            return Instance;
        }

        /// <summary>
        /// Each public method dereferences this directly, so a null delegate or a null result makes
        /// those calls throw `NullReferenceException`.
        /// </summary>
        public UserDatabase UserDatabase => userDatabaseInterface?.Invoke();

        /// <summary>
        /// A single backup helper per handler. `AddMeasurementToDB` calls it before every insert.
        /// </summary>
        private BackupHandler backupHandler = new BackupHandler();


        public Measurement3DDatabaseHandler(Func<UserDatabase> userDatabaseInterface, Action<Guid?, bool, bool, string> runValidation, TemplateProvider templateProvider)
        {
            this.userDatabaseInterface = userDatabaseInterface;
            this.runValidationMethod = runValidation;
            this.templateProvider = templateProvider;
        }


        /// <summary>
        /// Returns the raw entity, or null when the section is missing or marked deleted.
        /// </summary>
        public virtual SECTION GetSectionEntity(Guid SectionPK)
        {
            return UserDatabase.ExecuteFunc(dbContext => dbContext.SECTION.FirstOrDefault(x => x.OBJ_PK == SectionPK && x.OBJ_Deleted == null));
        }


        /// <summary>
        /// Runs two queries in one context: the inspection's section key, then the section itself.
        /// If no inspection matches, `FirstOrDefault` yields `Guid.Empty` and the section lookup
        /// normally finds nothing, so the result is null. Deleted sections are not filtered out.
        /// </summary>
        public Section GetSectionByInspection(Guid inspectionPk)
        {
            return UserDatabase.ExecuteFunc<Section>(context =>
            {
                Guid sectionPK = context.SECINSP
                    .Where(insp => insp.INS_PK == inspectionPk)
                    .Select(x => x.INS_Section_FK)
                    .FirstOrDefault();
                
                SECTION section = context.SECTION.FirstOrDefault(s => s.OBJ_PK == sectionPK);
                if (section == null)
                {
                    return null;
                }
                return section.ToSection3DMeasurement();
            }
            ) ;
        }

        /// <summary>
        /// Same conversion as `GetSectionByInspection`, but looked up by key. Deleted sections are
        /// returned too.
        /// </summary>
        public Section GetSectionById(Guid? sectionPk)
        {
            return UserDatabase.ExecuteFunc<Section>(context =>
            {
                SECTION section = context.SECTION.FirstOrDefault(s => s.OBJ_PK == sectionPk);
                if (section == null)
                {
                    return null;
                }
                return section.ToSection3DMeasurement();
            }
            );
        }

        public Guid AddMeasurementToDB(Measurement3D measurement3D, string sectionKey)
        {
            // The backup of the project path for this section key runs before anything is written,
            // so it reflects the state before the new measurement row exists.
            backupHandler.Backup(WCProject.CurrentProject.ProjectPath, sectionKey);
            // The flags are nullable, so only an explicit true counts. For example, `IsCombined`
            // null with `IsForward` false gives "backward". `GetLastForwardMeasurement` matches on
            // the "forward" text stored here.
            String method = measurement3D.IsCombined == true ? "combined" : measurement3D.IsForward == true ? "forward" : "backward";
            // The key is generated here and returned, so callers can later address this row in
            // `SaveMeasurement`, `SetOffsetsAndCameraPreset` and `DeleteMeasurement`.
            Guid measurementPK = Guid.NewGuid();
            // The initial points are stored as line-string WKT. Later saves overwrite this with
            // the points form of `ToWKTString`. The null-conditional leaves the text null when
            // `Create` returns null.
            string points = LineStringShape.Create(measurement3D.GetCurrentMeasurementPoints().Values)?.ToWKTString();

            UserDatabase.ExecuteAction(dbContext =>
                                       {
                // The start offset goes to `MES_X_Dim` and the end offset to `MES_Y_Dim`.
                // `SetOffsetsAndCameraPreset` rewrites both with the same mapping.
                SECMES secmes = new SECMES()
                {
                    MES_PK = measurementPK,
                    MES_Inspection_FK = measurement3D.InspectionFk,
                    MES_Type = "3DGS",
                    MES_Method = method,
                    MES_Date = measurement3D.Date,
                    MES_StartPoint = measurement3D.StartNodePK.ToString(),
                    MES_X_Dim = Convert.ToDecimal(measurement3D.StartOffset),
                    MES_Y_Dim = Convert.ToDecimal(measurement3D.EndOffset),
                    MES_TxtValues = points
                };
                dbContext.SECMES.AddObject(secmes);

                dbContext.SaveAndSendMessages();
            });

            return measurementPK;
        }

        /// <summary>
        /// Opens its own context and delegates to the static overload, so the update is saved on
        /// its own.
        /// </summary>
        public void SaveMeasurement(Guid measurementPK, IEnumerable<Point3D> points, bool end)
        {
            UserDatabase.ExecuteAction(dbContext =>
                                       {
                SaveMeasurement(dbContext, measurementPK, points, end);
            });
        }

        //Saves current measurement to database. measurementPK -> Measurement GUID, points -> Line points, end -> Measurement finished?
        public void SaveMeasurement(object dbContext, Guid measurementPK, IEnumerable<Point3D> points, bool end)
        {
            // A caller's `WCUSEREntities` is reused so the update joins that context's pending
            // changes. A null or other object falls back to the overload that opens a new context.
            if (dbContext is WCUSEREntities casted)
            {
                SaveMeasurement(casted, measurementPK, points, end);
            }
            else
            {
                SaveMeasurement(measurementPK, points, end);
            }
        }


        private static void SaveMeasurement(WCUSEREntities dbContext, Guid measurementPK, IEnumerable<Point3D> points, bool end)
        {
            // `First` throws `InvalidOperationException` when no row has this key, so
            // `AddMeasurementToDB` must have run first. Rows marked deleted are still found.
            SECMES sECMES = dbContext.SECMES.First(m => m.MES_PK == measurementPK);


            // A null or empty point list keeps the text already stored. A call with only `end` set
            // then just stamps the end time.
            if (points != null && points.Any())
            {
                sECMES.MES_TxtValues = points.ToList().ToWKTString(WKTType.Points,
                                                                   MeasurementType.Measurement);
            }

            if (end)
            {
                // The end time uses local time, not UTC.
                sECMES.MES_TimeEnd = DateTime.Now;
            }

            dbContext.SaveAndSendMessages();
        }

        /// <summary>
        /// Skips deleted nodes. Any query exception is logged and swallowed, so callers see null
        /// both for a missing node and for a failed query.
        /// </summary>
        private static NODE GetNode(WCUSEREntities context, Guid nodePk)
        {
            try
            {
                return context.NODE.FirstOrDefault(t => t.OBJ_Deleted == null && t.OBJ_PK == nodePk);
            }
            catch (Exception ex)
            {
                _logger.Exception(ex);
            }

            return null;
        }

        /// <summary>
        /// True when any non-deleted observation uses the node as its entry reference. A query
        /// exception is logged and reported as false.
        /// </summary>
        private static bool IsNodeConnectedWithObservation(WCUSEREntities context, Guid nodePk)
        {
            try
            {
                return context.SECOBS.Any(x => x.OBS_Deleted == null && x.OBS_Entry_REF == nodePk);
            }
            catch (Exception ex)
            {
                _logger.Exception(ex);
            }

            return false;
        }

        /// <summary>
        /// Only nodes of type "CON" are checked for attached observations. Every other type passes
        /// false without a second query. Returns null when the node is missing or deleted.
        /// </summary>
        public virtual Node GetNode(Guid nodePk)
        {
            return UserDatabase.ExecuteFunc<Node>(
                dbcontext =>
                {
                    var node = GetNode(dbcontext, nodePk);
                    if (node == null)
                    {
                        return null;
                    }
                    bool isConnection = node.OBJ_Type == "CON";
                    bool hasConnectedObs = isConnection && IsNodeConnectedWithObservation(dbcontext, nodePk);
                    return node.ToNode3DMeasurement(templateProvider,hasConnectedObs,isConnection);
                });
        }

        /// <summary>
        /// Returns the raw entity through the same deleted filter and exception handling as the
        /// static helper.
        /// </summary>
        public virtual NODE GetNodeEntity(Guid nodePk)
        {
            return UserDatabase.ExecuteFunc(
                dbcontext => GetNode(dbcontext, nodePk));
        }

        /// <summary>
        /// Removes the rows for good instead of marking them deleted, and keeps only those whose
        /// sort order is within the given count. For example, a count of 10 deletes the points with
        /// sort order 11 and higher. `ExecuteStoreCommand` runs the statement at once, without
        /// `SaveAndSendMessages`. Table and column names come from `nameof`, so renaming those
        /// entity members changes the SQL.
        /// </summary>
        public void RemoveMeasurementPoints(Guid measurementPK, int numberOfPointsToKeep)
        {
            UserDatabase.ExecuteAction(dbContext =>
                                       {
                string query = $"DELETE FROM {nameof(SECMP)} WHERE \"{nameof(SECMP.MP_Measurement_FK)}\" = '{measurementPK}' AND \"{nameof(SECMP.MP_SortOrder)}\" > {numberOfPointsToKeep}";
                dbContext.ExecuteStoreCommand(query);
            });
        }

        /// <summary>
        /// `First` throws when the section is missing. Any node other than the section's to node,
        /// even one not on the section, writes the from-side offset.
        /// </summary>
        private void UpdateSectionOffset(Guid sectionPK, Guid nodePK, double sectionOffset)
        {
            SECTION section = null;
            UserDatabase.ExecuteAction(dbContext =>
                                       {
                section = dbContext.SECTION.First(s => s.OBJ_PK == sectionPK);
                if (nodePK == section.OBJ_ToNode_REF)
                {
                    section.OBJ_ToHorizontalOffset = Convert.ToDecimal(sectionOffset);
                }
                else
                {
                    section.OBJ_FromHorizontalOffset = Convert.ToDecimal(sectionOffset);
                }

                dbContext.SaveAndSendMessages();
            });
        }

        /// <summary>
        /// Both paths save with `end` set, so the end time is always stamped. A supplied context is
        /// reused through the object overload; otherwise a new context is opened.
        /// </summary>
        public void StopMeasurementWithDbContextWhichMightBeNull(object nullableDbContext, Guid measurement, IEnumerable<Point3D> points)
        {
            if (nullableDbContext is WCUSEREntities)
            {
                SaveMeasurement(nullableDbContext, measurement, points, true);
            }
            else
            {
                UserDatabase.ExecuteAction(dbContext =>
                                           {
                    SaveMeasurement(dbContext, measurement, points, true);
                });
            }

        }

        /// <summary>
        /// A null node returns 0 without touching the database. `First` throws when the section is
        /// missing.
        /// </summary>
        public double GetOffset(Guid sectionPk, Guid? nodePk)
        {
            if (nodePk == null)
            {
                Logger.Get<Measurement3DDatabaseHandler>(VXComponent.Logic).Warning($"GetOffset method executed with nodePK=null. sectionPK={sectionPk}, returning 0");
                return 0;
            }

            return UserDatabase.ExecuteFunc(dbContext =>
                                            {
                SECTION section = dbContext.SECTION.First(s => s.OBJ_PK == sectionPk);
                // Falls back from the side-specific offset to the general section offset, then to
                // 0. For example, for the to node with `OBJ_ToHorizontalOffset` null and
                // `OBJ_Offset` 0.5, the result is 0.5. A node on neither end gets the general
                // offset.
                if (nodePk == section.OBJ_ToNode_REF)
                {
                    return (double)(section.OBJ_ToHorizontalOffset ?? section.OBJ_Offset ?? 0);
                }
                else if (nodePk == section.OBJ_FromNode_REF)
                {
                    return (double)(section.OBJ_FromHorizontalOffset ?? section.OBJ_Offset ?? 0);
                }
                return (double)(section.OBJ_Offset ?? 0);
            });
        }
        /// <summary>
        /// With a null node only a warning is logged and nothing is written. Otherwise the write
        /// follows `UpdateSectionOffset`'s rule: anything except the to node updates the from side.
        /// </summary>
        public void SetOffset(Guid sectionPk, Guid? nodePk, double newOffset)
        {
            if (nodePk.HasValue)
            {
                UpdateSectionOffset(sectionPk, nodePk.Value, newOffset);
            }
            else
            {
                Logger.Get<Measurement3DDatabaseHandler>(VXComponent.Logic).Warning($"SetOffset method executed with nodePK=null. sectionPK={sectionPk}, offset={newOffset}");
            }
        }



        /// <summary>
        /// Returns observations of every inspection of the section, including deleted observations
        /// and inspections. `AsEnumerable` moves the `In` filter into memory, so the whole
        /// observation table is read before filtering.
        /// </summary>
        public virtual SECOBS[] GetObservations(Guid sectionPK)
        {
            return UserDatabase.ExecuteFunc<SECOBS[]>(dbcontext =>
            {
                var inspections = dbcontext.SECINSP
                                           .Where(x => x.INS_Section_FK == sectionPK)
                                           .Select(x => x.INS_PK)
                                           .ToArray();
                return dbcontext.SECOBS.AsEnumerable().Where(x => x.OBS_Inspection_FK.In(inspections)).ToArray();
            });
        }


        /// <summary>
        /// Only non-deleted observations that reference the lateral are joined to their
        /// inspections. Results are ordered by newest inspection start; a null start date counts as
        /// `DateTime.MinValue`, so those come last. Conversion to the model happens after the
        /// context call returns.
        /// </summary>
        public virtual Observation[] GetObservationsWithLateralAttached(Guid lateralId)
        {
            return UserDatabase.ExecuteFunc<SECOBS[]>(ctx =>
                {
                    var observations = ctx.SECOBS.Where(t => t.OBS_LateralSection_REF == lateralId && t.OBS_Deleted == null);
                    var inspections = ctx.SECINSP;

                    return observations
                       .Join(
                            inspections,
                            Observation => Observation.OBS_Inspection_FK,
                            Inspection => Inspection.INS_PK,
                            (Observation, Inspection) => new
                            {
                                Observation = Observation,
                                Inspection = Inspection
                            }
                        )
                       .OrderByDescending(pair => pair.Inspection.INS_StartDate ?? DateTime.MinValue)
                       .Select(pair => pair.Observation)
                       .ToArray();
                })
                .Select(t => t.ToObservation3DMeasurement())
                .ToArray();
        }

        /// <summary>
        /// Picks the newest non-deleted inspection by start date, then start time, or returns null
        /// if none exists. The ordering runs in memory after `AsEnumerable`.
        /// </summary>
        public SectionInspection GetDefaultInspection(Guid sectionPK)
        {
            return UserDatabase.ExecuteFunc(dbcontext =>
                ToSectionInspection(
                    dbcontext.SECINSP
                        .Where(insp => insp.INS_Section_FK == sectionPK && insp.INS_Deleted == null)
                        .AsEnumerable()
                        .OrderByDescending(insp => insp.V_INS_DateOfStart)
                        .ThenByDescending(insp => insp.V_INS_TimeOfStart)
                        .FirstOrDefault()));
        }

        /// <summary>
        /// A forward inspection qualifies only when the section's from node is the insertion node,
        /// and a backward one only when its to node is. For example, inserting at the to node
        /// considers only backward inspections. Returns null when the section is missing, deleted
        /// or has no match.
        /// </summary>
        public SectionInspection GetDefaultInspection(Guid sectionPK, Guid insertionNodePK)
        {
            return UserDatabase.ExecuteFunc(dbcontext =>
            {
                var section = dbcontext.SECTION
                    .FirstOrDefault(sec => sec.OBJ_PK == sectionPK && sec.OBJ_Deleted == null);
                if (section == null)
                {
                    return null;
                }
                // The node keys are copied into locals so the inspection query compares against
                // fixed values, not entity members.
                var fromNodePK = section.OBJ_FromNode_REF;
                var toNodePK = section.OBJ_ToNode_REF;
                return ToSectionInspection(
                    dbcontext.SECINSP
                        .Where(insp => insp.INS_Section_FK == sectionPK
                                    && insp.INS_Deleted == null
                                    && ((insp.INS_InspectionDir == (int)InspectionDir.Forward && fromNodePK == insertionNodePK)
                                     || (insp.INS_InspectionDir == (int)InspectionDir.Backward && toNodePK == insertionNodePK)))
                        .AsEnumerable()
                        .OrderByDescending(insp => insp.V_INS_DateOfStart)
                        .ThenByDescending(insp => insp.V_INS_TimeOfStart)
                        .FirstOrDefault());
            });
        }

        /// <summary>
        /// Passes null through, so the callers' "none found" cases return null.
        /// </summary>
        private static SectionInspection ToSectionInspection(SECINSP inspection)
        {
            if (inspection == null) return null;
            return new SectionInspection
            {
                PK = inspection.INS_PK,
                SectionPk = inspection.INS_Section_FK,
                InspectionDirection = inspection.INS_InspectionDir,
                StartDate = inspection.INS_StartDate,
                IsAbandoned = inspection.V_INS_Abandoned,
            };
        }


        //Marks a measurement and its points as deleted
        public void DeleteMeasurement(Guid measurementPK)
        {
            UserDatabase.ExecuteAction(context =>
                                       {
                // Points are marked before the measurement, and the single save commits both.
                // Points that are already marked deleted are marked again.
                context.SECMP.Where(mp => mp.MP_Measurement_FK == measurementPK).AsEnumerable().ForEach(x => x.MarkDeleted(context));
                context.SECMES.Where(mes => mes.MES_PK == measurementPK).AsEnumerable().ForEach(x => x.MarkDeleted(context));

                context.SaveAndSendMessages();
                    });
        }

        /// <summary>
        /// Returns null for a missing or deleted inspection.
        /// </summary>
        public virtual SECINSP GetInspection(Guid inspectionPK)
        {
            return UserDatabase.ExecuteFunc(dbcontext =>
                dbcontext.SECINSP.FirstOrDefault(x => x.INS_PK == inspectionPK && x.INS_Deleted == null)
            );
        }

        /// <summary>
        /// False both for a missing or deleted section and for a null shape. A blank, non-null WKT
        /// counts as a shape here, though `GetSectionShape` returns null for it.
        /// </summary>
        public bool SectionHasShape(Guid pK)
        {
            return UserDatabase.ExecuteFunc(dbcontext =>
                dbcontext.SECTION.FirstOrDefault(x => x.OBJ_PK == pK && x.OBJ_Deleted == null)?.OBJ_Shape_WKT != null
            );
        }

        //Sets measurement and section offsets according to measurement direction and stores the measurement points.
        public void SetOffsetsAndCameraPreset(Measurement3D measurement3D)
        {
            UserDatabase.ExecuteAction(dbcontext =>
                                       {
                // If the measurement row is missing, the method logs and returns before saving, so
                // neither offsets nor points are written.
                SECMES secmes = dbcontext.SECMES.FirstOrDefault(mes => mes.MES_PK == measurement3D.PK);
                if (secmes == null)
                {
                    Logger.Get<Measurement3DDatabaseHandler>(VXComponent.Logic).Warning($"Measurement with PK {measurement3D.PK} not found in database. Canno");
                    return;
                }
                secmes.MES_X_Dim = Convert.ToDecimal(measurement3D.StartOffset);
                secmes.MES_Y_Dim = Convert.ToDecimal(measurement3D.EndOffset);

                // The section is found through the measurement's inspection. When that inspection
                // is missing, the section offsets are skipped but the measurement fields and
                // points are still saved.
                var sectionPK = dbcontext.SECINSP.FirstOrDefault(s => s.INS_PK == measurement3D.InspectionFk)
                            ?.INS_Section_FK;
                if (sectionPK != null)
                {
                    SECTION section = dbcontext.SECTION.FirstOrDefault(s => s.OBJ_PK == sectionPK);
                    // Each section end takes the offset that belongs to it. For example, a
                    // measurement starting at the from node with StartOffset 0.3 and EndOffset 0.7
                    // sets from to 0.3 and to to 0.7. A start node matching neither end gives both
                    // sides the end offset.
                    section.OBJ_FromHorizontalOffset = measurement3D.StartNodePK
                                                          == section.OBJ_FromNode_REF
                                                             ? Convert.ToDecimal(measurement3D.StartOffset)
                                                             : Convert.ToDecimal(measurement3D.EndOffset);

                    section.OBJ_ToHorizontalOffset = measurement3D.StartNodePK == section.OBJ_ToNode_REF
                                                         ? Convert.ToDecimal(measurement3D.StartOffset)
                                                         : Convert.ToDecimal(measurement3D.EndOffset);
                }

                var points = measurement3D.GetCurrentMeasurementPoints().Values;
                // As in `SaveMeasurement`, an empty point set leaves the stored text unchanged.
                if (points != null && points.Any())
                {
                    secmes.MES_TxtValues = points.ToList().ToWKTString(WKTType.Points, MeasurementType.Measurement);
                }

                // One save commits the measurement and section changes together.
                dbcontext.SaveAndSendMessages();
            });
        }



        /// <summary>
        /// With `convert` set, the size is converted into the column unit for `OBJ_Size1`. A null
        /// size skips conversion and clears the column. A missing node means nothing is written.
        /// Deleted nodes are still updated, and no audit entry or coordinate message is produced.
        /// </summary>
        public void SetNodeSize(Guid nodeId, decimal? size, bool convert = false)
        {
            if (convert && size.HasValue)
            {
                var convertedSize = templateProvider.ConvertToColumnUnit((double)size.Value, nameof(NODE.OBJ_Size1));
                size = (decimal?)convertedSize; 
            }

            UserDatabase.ExecuteAction(context =>
            {
                var node = context.NODE.FirstOrDefault(n => n.OBJ_PK == nodeId);
                if (node != null)
                {
                    node.OBJ_Size1 = size;
                    context.SaveAndSendMessages();
                }
            });
        }

        /// <summary>
        /// The snapshot is taken before the shape is replaced so `SaveNodeChange` can compare old
        /// and new geometry. Deleted nodes are not filtered out.
        /// </summary>
        public void SetNodeShapeWkt(Guid nodeId, string shapeWkt)
        {
            UserDatabase.ExecuteAction(context =>
            {
                var node = context.NODE.FirstOrDefault(n => n.OBJ_PK == nodeId);
                if (node != null)
                {
                    var before = ProtectedNodeAudit.Capture(node);
                    node.OBJ_Shape_WKT = shapeWkt;
                    SaveNodeChange(context, node, before, "Measurement3DNodeType");
                }
            });
        }

        /// <summary>
        /// This setter and the three that follow share one pattern. They skip silently when the
        /// section is missing, do not check the deleted marker, and clear the column when passed
        /// null.
        /// </summary>
        public void SetSectionFromNodeDepth(Guid sectionId, double? depth)
        {
            UserDatabase.ExecuteAction(context =>
            {
                var section = context.SECTION.FirstOrDefault(n => n.OBJ_PK == sectionId);
                if (section != null)
                {
                    section.OBJ_FromNodeDepth = (decimal?)depth;
                    context.SaveAndSendMessages();
                }
            });
        }

        public void SetSectionToNodeDepth(Guid sectionId, double? depth)
        {
            UserDatabase.ExecuteAction(context =>
            {
                var section = context.SECTION.FirstOrDefault(n => n.OBJ_PK == sectionId);
                if (section != null)
                {
                    section.OBJ_ToNodeDepth = (decimal?)depth;
                    context.SaveAndSendMessages();
                }
            });
        }
        
        /// <summary>
        /// Same pattern as the depth setters, writing the invert level of the section's from end.
        /// </summary>
        public void SetSectionFromNodeInvert(Guid sectionId, double? invert)
        {
            UserDatabase.ExecuteAction(context =>
            {
                var section = context.SECTION.FirstOrDefault(n => n.OBJ_PK == sectionId);
                if (section != null)
                {
                    section.OBJ_FromNodeInvert = (decimal?)invert;
                    context.SaveAndSendMessages();
                }
            });
        }
        
        public void SetSectionToNodeInvert(Guid sectionId, double? invert)
        {
            UserDatabase.ExecuteAction(context =>
            {
                var section = context.SECTION.FirstOrDefault(n => n.OBJ_PK == sectionId);
                if (section != null)
                {
                    section.OBJ_ToNodeInvert = (decimal?)invert;
                    context.SaveAndSendMessages();
                }
            });
        }

        /// <summary>
        /// Keeps the chamber point's X and Y and replaces only its Z. Deleted or missing nodes are
        /// left untouched.
        /// </summary>
        public void SetNodeChamberZ(Guid nodePk, double newChamberZ)
        {
            UserDatabase.ExecuteAction(context =>
                                     {
                                         NODE node = context.NODE.FirstOrDefault(n => n.OBJ_PK == nodePk && n.OBJ_Deleted == null);
                                         if (node != null)
                                         {
                                             ProtectedNodeAudit.Snapshot nodeBeforeChange = ProtectedNodeAudit.Capture(node);
                                             node.UpdateChamberPoint(chamber => new Point3D(chamber.X, chamber.Y, newChamberZ));
                                             SaveNodeChange(context, node, nodeBeforeChange, "Measurement3DDepthChoice");
                                         }
                                     });
        }

        /// <summary>
        /// A null value clears the depth to invert. The change is audited under the same source tag
        /// as the chamber edit.
        /// </summary>
        public void SetNodeDepthToInvert(Guid nodePk, double? newDepthToInvert)
        {
            UserDatabase.ExecuteAction(context =>
                                       {
                NODE node = context.NODE.FirstOrDefault(n => n.OBJ_PK == nodePk && n.OBJ_Deleted == null);
                if (node != null)
                {
                    var nodeBeforeChange = ProtectedNodeAudit.Capture(node);
                    node.OBJ_DepthToInvert = (decimal?)newDepthToInvert;
                    SaveNodeChange(context, node, nodeBeforeChange, "Measurement3DDepthChoice");
                }
                    });
        }

        /// <summary>
        /// The snapshot must come from before the edit. The audit entry and the coordinate message
        /// are issued before the save call, so one save commits the audit entry with the node.
        /// </summary>
        private void SaveNodeChange(
            WCUSEREntities context,
            NODE node,
            ProtectedNodeAudit.Snapshot before,
            string changeSource)
        {
            ProtectedNodeAudit.AddEntryIfProtectedChange(context, node, before, changeSource);
            NotifyCoordinatesChangedIfNeeded(node, before);
            context.SaveAndSendMessages();
        }

        private void NotifyCoordinatesChangedIfNeeded(NODE node, ProtectedNodeAudit.Snapshot before)
        {
            // Missing snapshot or node means no message.
            if (node == null || before == null)
            {
                return;
            }

            // Type comparison ignores case, so "con" versus "CON" is not treated as a change. A
            // geometry change alone also triggers the message.
            if (!string.Equals(node.OBJ_Type, before.ObjType, StringComparison.OrdinalIgnoreCase)
                || ProtectedNodeAudit.HasGeometryChanged(node, before))
            {
                Messaging.SpreadMessage(this, Messages.NodeCoordinatesChanged, node);
            }
        }

        /// <summary>
        /// `IsUpstreamNode` selects the section's from-side columns, otherwise the to-side columns.
        /// A null new depth or invert clears that column. A missing section only logs, and the node
        /// update still runs.
        /// </summary>
        public void ApplyPipeDepthAdjustment(PipeDepthAdjustment adjustment)
        {
            UserDatabase.ExecuteAction(context =>
                                       {
                SECTION section = context.SECTION.FirstOrDefault(n => n.OBJ_PK == adjustment.SectionId);
                if (section == null)
                {
                    _logger.Warning($"Pipe depth adjustment: section '{adjustment.SectionId}' not found, only node '{adjustment.NodePk}' is updated.");
                }
                else if (adjustment.IsUpstreamNode)
                {
                    section.OBJ_FromNodeDepth = adjustment.NewDepth == null ? (decimal?)null : (decimal?)adjustment.NewDepth.Value;
                    section.OBJ_FromNodeInvert = adjustment.NewInvert == null ? (decimal?)null : (decimal?)adjustment.NewInvert.Value;
                }
                else
                {
                    section.OBJ_ToNodeDepth = adjustment.NewDepth == null ? (decimal?)null : (decimal?)adjustment.NewDepth.Value;
                    section.OBJ_ToNodeInvert = adjustment.NewInvert == null ? (decimal?)null : (decimal?)adjustment.NewInvert.Value;
                }

                // On the node, null means leave unchanged, unlike the section columns. The node is
                // loaded only when at least one of the two values is set.
                if (adjustment.NewChamberZ.HasValue || adjustment.NewDepthToInvert.HasValue)
                {
                    NODE node = context.NODE.FirstOrDefault(n => n.OBJ_PK == adjustment.NodePk && n.OBJ_Deleted == null);
                    if (node != null)
                    {
                        var nodeBeforeChange = ProtectedNodeAudit.Capture(node);
                        if (adjustment.NewChamberZ.HasValue)
                        {
                            node.UpdateChamberPoint(chamber => new Point3D(chamber.X, chamber.Y, adjustment.NewChamberZ.Value));
                        }

                        if (adjustment.NewDepthToInvert.HasValue)
                        {
                            node.OBJ_DepthToInvert = (decimal)adjustment.NewDepthToInvert.Value;
                        }

                        // Audit and notification are done here instead of through
                        // `SaveNodeChange`, so the section and node changes go out in the one save
                        // below.
                        ProtectedNodeAudit.AddEntryIfProtectedChange(context, node, nodeBeforeChange,
                            "Measurement3DDepthChoice");
                        NotifyCoordinatesChangedIfNeeded(node, nodeBeforeChange);
                    }
                }

                context.SaveAndSendMessages();
                    });
        }

        /// <summary>
        /// Keeps non-deleted "3DGS" measurements whose inspection belongs to the section; the
        /// inspection check runs as a subquery. An exception is logged and yields an empty array.
        /// </summary>
        private static SECMES[] GetMeasurements(WCUSEREntities context, Guid sectionPk)
        {
            try
            {
                return context.SECMES.Where(t =>
                            t.MES_Inspection_FK != null
                            && t.MES_Deleted == null
                            && t.MES_Type == "3DGS"
                            && context.SECINSP
                                      .Any(i =>
                                               i.INS_Section_FK == sectionPk
                                               && i.INS_PK == t.MES_Inspection_FK.Value))
                              .ToArray();
            }
            catch (Exception ex)
            {
                _logger.Exception(ex);
            }

            return Array.Empty<SECMES>();
        }


        /// <summary>
        /// Conversion runs after the database call returns. A query failure shows up as an empty
        /// sequence, not an exception.
        /// </summary>
        public IEnumerable<Measurement3D> GetMeasurements(Guid SectionPK)
        {
            var measurements = UserDatabase.ExecuteFunc(context => GetMeasurements(context, SectionPK));

            return measurements
                  .Select(secmes => secmes.ToMeasurement3D())
                  .ToArray();
        }

        /// <summary>
        /// The node must exist and not be deleted, because `GetNode` returns null in that case and
        /// the `OBJ_Type` read then throws `NullReferenceException`.
        /// </summary>
        public void UpdateNodeNamesAndTypes(Guid nodePk, string key, string type, string connectionType = null)
        {
            UserDatabase.ExecuteAction(context =>
                                       {
                                           NODE conn = GetNode(context, nodePk);
                                           var nodeBeforeChange = ProtectedNodeAudit.Capture(conn);
                                           // The old type is read before
                                           // `UpdateNodeConnectionType` overwrites it, so the
                                           // change can be detected afterwards.
                                           string conn_OBJ_Type = conn.OBJ_Type;
                                           UpdateNodeConnectionType(type, connectionType, conn);
                                           conn.OBJ_Key = key;
                                           // Only a real, case-insensitive type change rebuilds
                                           // the node shape. The rebuild uses the new type, the
                                           // current depth to invert, and both connected section
                                           // lists, with wall thicknesses left null.
                                           bool typeChanged = !string.Equals(conn_OBJ_Type, type, StringComparison.OrdinalIgnoreCase);
                                           if (typeChanged)
                                           {
                                               var connectedFromSections = NodeGeometryHelper.GetConnectedFromSections(conn.OBJ_PK, context);
                                               var connectedToSections = NodeGeometryHelper.GetConnectedToSections(conn.OBJ_PK, context);
                                               conn.OBJ_Shape_WKT = NodeGeometryHelper.UpdateNodeShapeWkt(
                                                   conn.OBJ_Shape_WKT,
                                                   conn.OBJ_DepthToInvert == null ? (double?)null : (double)conn.OBJ_DepthToInvert.GetValueOrDefault(),
                                                   wallThicknessAtNode: null,
                                                   wallThicknessAtOtherNode: null,
                                                   nodeType: conn.OBJ_Type,
                                                   connectedFromSections: connectedFromSections,
                                                   connectedToSections: connectedToSections,
                                                   typeChanged: typeChanged);
                                           }
                                           // A type change also makes
                                           // `NotifyCoordinatesChangedIfNeeded` broadcast, even if
                                           // the shape did not change.
                                           SaveNodeChange(context, conn, nodeBeforeChange, "Measurement3DNodeType");
                                               });
        }

        public (string, string) GetUpdatedLateralNodes(Guid lateralPk, Guid nodePk, string type, string connectionType = null)
        {
            // Takes the observation from the newest inspection attached to this lateral. If none
            // exists, the key is null, the lookup below finds nothing, and the method returns
            // (null, null).
            var lateralObservationPk = GetObservationsWithLateralAttached(lateralPk).FirstOrDefault()?.PK;
            return UserDatabase.ExecuteFunc(context =>
            {
                var node = GetNode(context, nodePk);
                if (node != null)
                {
                    var lateral = context.SECOBS.FirstOrDefault(o => o.OBS_PK == lateralObservationPk);
                    var lateralPipe = context.SECTION.FirstOrDefault(s => s.OBJ_PK == lateralPk);

                    if (lateralPipe != null && lateral != null)
                    {
                        var lateralToNodeRef = lateralPipe.OBJ_ToNode_REF;
                        var lateralFromNodeRef = lateralPipe.OBJ_FromNode_REF;
                        // The other node is the lateral's opposite end. When the given node is not
                        // the from node, the from node is taken as the other end.
                        var otherNode = lateralPipe.OBJ_FromNode_REF == nodePk 
                                                   ? context.NODE.FirstOrDefault(n => n.OBJ_PK == lateralToNodeRef) 
                                                   : context.NODE.FirstOrDefault(n => n.OBJ_PK == lateralFromNodeRef);

                        // In effect the upper node is the lateral's from end and the lower node
                        // its to end. A given node on neither end is treated as the lower node.
                        NODE lowerNode = (lateralPipe.OBJ_FromNode_REF == nodePk) ? otherNode : node;
                        NODE upperNode = (lateralPipe.OBJ_FromNode_REF == nodePk) ? node : otherNode;

                        // A 1-based position of this lateral among the main pipe's branch and
                        // saddle observations, in sort order. For example, a match at index 2
                        // gives 3. It stays 1 when there is no main pipe, no default inspection,
                        // or no match.
                        int insertPosition = 1;
                        var mainPipe = context.SECTION.FirstOrDefault(x => lateralPipe.OBJ_Section_REF == x.OBJ_PK);
                        if (mainPipe != null)
                        {
                            // This call opens a separate database call from within the current
                            // one.
                            var mainPipeInsp = GetDefaultInspection(mainPipe.OBJ_PK);
                            if (mainPipeInsp != null)
                            {
                                // An observation qualifies when either the branch or the saddle
                                // flag bit is set. Deleted ones and ones without flags are
                                // excluded.
                                var observations = context.SECOBS
                                                                   .Where(o => o.OBS_Inspection_FK == mainPipeInsp.PK
                                                                               && o.OBS_Deleted == null
                                                                               && o.OBS_CodeTypeFlags != null
                                                                               && (((long)o.OBS_CodeTypeFlags & (long)CodeTypeFlags.BranchConnection) == (long)CodeTypeFlags.BranchConnection
                                                                                || ((long)o.OBS_CodeTypeFlags & (long)CodeTypeFlags.SaddleConnection) == (long)CodeTypeFlags.SaddleConnection))
                                                                   .OrderBy(x => x.OBS_SortOrder).ToList();
                                int index =
                                    observations.FindIndex(x => x.OBS_LateralSection_REF == lateralPk);
                                insertPosition = index == -1
                                                    ? insertPosition
                                                    : index + 1;
                            }
                        }

                        // The two nodes' current keys are removed from the forbidden set so
                        // renaming may reuse them.
                        var forbiddenNames = AutoCreateLateralProperties.GetForbiddenNames(context)
                            .Where(x => x != upperNode.OBJ_Key && x != lowerNode.OBJ_Key)
                            .ToHashSet();

                        // The new type is applied before renaming. The returned pair holds the
                        // keys after `UpdateConnectedLateralNodeNames` has run.
                        UpdateNodeConnectionType(type, connectionType, node);
                        AutoCreateLateralsService.UpdateConnectedLateralNodeNames(context, forbiddenNames,
                            lateral, lateralPipe, upperNode, lowerNode, insertPosition);

                        return (upperNode.OBJ_Key, lowerNode.OBJ_Key);
                    }
                }

                return (null, null);
            });
        }

        /// <summary>
        /// Always sets the type. A connection subtype is stored only for type "CON" with a non-null
        /// value, in the column chosen by the template provider, and the other column is cleared.
        /// For example, "CON" with `OBJ_ConnectionType` selected fills that column and nulls
        /// `OBJ_NodeType`. Any other case clears both.
        /// </summary>
        private void UpdateNodeConnectionType(string type, string connectionType, NODE node)
        {
            node.OBJ_Type = type;

            if (connectionType != null && type == "CON")
            {
                if (templateProvider.ConnectionTypeField == ConnectionTypeField.OBJ_ConnectionType)
                {
                    node.OBJ_ConnectionType = connectionType;
                    node.OBJ_NodeType = null;
                }
                else
                {
                    node.OBJ_NodeType = connectionType;
                    node.OBJ_ConnectionType = null;
                }
            }
            else
            {
                node.OBJ_NodeType = null;
                node.OBJ_ConnectionType = null;
            }
        }

        /// <summary>
        /// Moves the whole node shape vertically so its first point's Z equals the target. For
        /// example, a first Z of 10.0 and a target of 12.5 shifts every point up 2.5. The node must
        /// exist, not be deleted, and have a shape with at least one point; otherwise this throws.
        /// </summary>
        public virtual void SetNodeZValue(Guid nodePk, double valueToSet)
        {
            UserDatabase.ExecuteAction(context =>
            {
                NODE node = context.NODE.FirstOrDefault(n => n.OBJ_PK == nodePk && n.OBJ_Deleted == null);
                ProtectedNodeAudit.Snapshot nodeBeforeChange = ProtectedNodeAudit.Capture(node);
                var shape = ShapeWKT.Parse(node.OBJ_Shape_WKT).DeepCopy();
                // The copy is moved while the offset comes from a fresh parse, so the copy's own
                // coordinates are not read after the move.
                shape.Move(0, 0, valueToSet - ShapeWKT.Parse(node.OBJ_Shape_WKT).Points.First().Z);
                node.OBJ_Shape_WKT = shape.ToWKTString();
                SaveNodeChange(context, node, nodeBeforeChange, "Measurement3DZChoice");
                });
        }

        /// <summary>
        /// Returns null for a missing or deleted section and for blank or whitespace-only WKT.
        /// </summary>
        public ShapeWKT GetSectionShape(Guid pK)
        {
            return UserDatabase.ExecuteFunc(dbcontext =>
            {
                SECTION sec = dbcontext.SECTION.FirstOrDefault(x => x.OBJ_PK == pK && x.OBJ_Deleted == null);
                if (string.IsNullOrWhiteSpace(sec?.OBJ_Shape_WKT))
                {
                    return null;
                }
                return ShapeWKT.Parse(sec.OBJ_Shape_WKT);
            });
        }

        /// <summary>
        /// Returns the newest non-deleted "forward" measurement by date, or null. Combined and
        /// backward measurements are excluded. Measurement type is not restricted here, unlike
        /// `GetMeasurements`.
        /// </summary>
        public SECMES GetLastForwardMeasurement(Guid inspectionPk)
        {
            return UserDatabase.ExecuteFunc(dbcontext =>
                dbcontext.SECMES.Where(x => x.MES_Inspection_FK == inspectionPk && x.MES_Method == "forward" && x.MES_Deleted == null)
                    .OrderByDescending(x => x.MES_Date)
                    .FirstOrDefault()
            );
        }
    }
}

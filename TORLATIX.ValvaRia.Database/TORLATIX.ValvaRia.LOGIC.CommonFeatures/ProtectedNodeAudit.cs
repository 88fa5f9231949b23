using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Monitoring;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.WebIntegration.Interfaces.Models;

namespace TORLATIX.ValvaRia.LOGIC.CommonFeatures
{
    /// <summary>
    /// Detects edits to protected NODE columns (levels and the reference
    /// marker) and records them through AuditTrailLogger.
    /// </summary>
    public static class ProtectedNodeAudit
    {
        /// <summary>
        /// Compared one by one after a save; a change to any of these columns gives one audit entry
        /// per node.
        /// </summary>
        public static readonly string[] ProtectedLevelColumns = {
            "NOD_SurveyArea10Plus", "NOD_LowestRim", "NOD_InvertLevelDown",
            "NOD_LowestRimNW", "NOD_InvertLevelDownNW",
            "NOD_LowestRimSW", "NOD_InvertLevelDownSW",
        };

        /// <summary>
        /// The raw value of this column decides whether the reference changed. The log records the
        /// value-list key it resolves to, not the raw value.
        /// </summary>
        public static readonly string TemplateRefColumn = "NOD_LS_Reference";

        /// <summary>
        /// Captures pre-edit values of all protected columns for the given
        /// node ids. The reference value list name is stored with the
        /// snapshot so the marker value can be resolved after the edit.
        /// </summary>
        public static Snapshot Capture(params Guid[] nodeIds)
        {
            // Null ids become an empty array, so later code can test Length without a null check.
            var snap = new Snapshot
            {
                NodeIds = nodeIds ?? new Guid[0],
                CapturedAt = DateTime.UtcNow,
                RefValueListName = ResolveRefValueListName(),
            };
            // With no project database open, the snapshot has no sections, and a later
            // RecordIfProtectedChange logs nothing.
            if (WCProject.CurrentProject?.UserDatabase == null)
                return snap;

            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                foreach (var nodeId in snap.NodeIds)
                {
                    var sewerObject = context.SEWERSYSTEMOBJ.Find(nodeId);
                    // Ids with no stored object get no section, so they are never compared or
                    // logged.
                    if (sewerObject == null) continue;
                    SnapshotSection tempSection = new SnapshotSection(nodeId, sewerObject, snap.RefValueListName);
                    snap.Sections.Add(tempSection);
                }
            });

            return snap;
        }

        /// <summary>
        /// Captures the protected columns, type and shape of a node as it is now, before it is
        /// edited in the caller's context.
        /// </summary>
        public static Snapshot Capture(NODE node)
        {
            var snap = new Snapshot
            {
                NodeIds = node == null ? new Guid[0] : new[] { node.OBJ_PK },
                CapturedAt = DateTime.UtcNow,
                RefValueListName = ResolveRefValueListName(),
            };
            if (node == null)
                return snap;

            snap.ObjType = node.OBJ_Type;
            snap.ShapeWkt = node.OBJ_Shape_WKT;
            snap.Sections.Add(new SnapshotSection(node.OBJ_PK, node, snap.RefValueListName));
            return snap;
        }

        /// <summary>
        /// Compares the edited node with its snapshot and adds one audit entry per changed column
        /// to the context, so the entries are saved with the node change.
        /// </summary>
        public static void AddEntryIfProtectedChange(WCUSEREntities context, NODE node, Snapshot before, string source)
        {
            if (node == null || before == null) return;

            foreach (SnapshotSection snapshot in before.Sections.Where(s => s.SectionGuid == node.OBJ_PK))
            {
                var changes = new System.Collections.Generic.List<ObjectChange>();
                foreach (var column in ProtectedLevelColumns)
                {
                    AddIfChanged(changes, column + "." + snapshot.SectionGuid,
                                 snapshot.LevelValues.TryGetValue(column, out var b) ? b : null,
                                 Convert.ToString(node.GetAnyPropertyValue(ObjectBaseProperty.Create(column))));
                }

                if (!Equals(snapshot.RefColumn, node.GetAnyPropertyValue(ObjectBaseProperty.Create(TemplateRefColumn))))
                {
                    changes.Add(new ObjectChange
                    {
                        Column = $"{TemplateRefColumn}.{snapshot.SectionGuid}",
                        OldValue = snapshot.RefCsvValue,
                        NewValue = ResolveCsvValueFromRef(before.RefValueListName, node)
                    });
                }

                foreach (var c in changes)
                {
                    context.USRLOG.AddObject(AuditTrailLogger.CreateEntry(
                        "NODE_LEVEL_CHANGE",
                        $"Protected node attribute changed: {c.Column}: {c.OldValue} -> {c.NewValue}",
                        c.OldValue, c.NewValue, snapshot.SectionGuid.ToString(), source));
                }
            }
        }

        /// <summary>True when the node's shape differs from the one captured.</summary>
        public static bool HasGeometryChanged(NODE node, Snapshot before)
        {
            if (node == null || before == null) return false;
            return !string.Equals(node.OBJ_Shape_WKT, before.ShapeWkt, StringComparison.Ordinal);
        }

        /// <summary>
        /// After edits have been saved, compares the post-edit state against
        /// the captured snapshot and records one AuditTrailLogger message per
        /// changed (section, column) pair.
        /// </summary>
        public static void RecordIfProtectedChange(Snapshot before, string source)
        {
            if (before == null) return;
            if (before.NodeIds == null || before.NodeIds.Length == 0) return;

            // Re-query the current DB state for the same section + protected columns
            foreach (SnapshotSection snapshot in before.Sections)
            {
            
                // Each section is checked in its own ExecuteAction call, reading the current
                // database state for that node.
                var changes = EvaluateChange(snapshot, before.RefValueListName);

                foreach (var c in changes)
                {
                    // All entries share the change type NODE_LEVEL_CHANGE, including a change to
                    // the reference column.
                    AuditTrailLogger.LogAudit(
                        changeType: "NODE_LEVEL_CHANGE",
                        description: $"Protected node attribute changed: {c.Column}: {c.OldValue} -> {c.NewValue}",
                        oldValue: c.OldValue,
                        newValue: c.NewValue,
                        relatedObject: snapshot.SectionGuid.ToString(),
                        source: source);
                }
            }            

        }

        /// <summary>
        /// Returns an empty array when the node no longer exists.
        /// </summary>
        private static ObjectChange[] EvaluateChange(SnapshotSection snapshot, string valueListName)
        {
            var changes = new System.Collections.Generic.List<ObjectChange>();
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                var sewerObject = context.SEWERSYSTEMOBJ.Find(snapshot.SectionGuid);
                if (sewerObject != null)
                {
                    // After values
                    foreach (var column in ProtectedLevelColumns)
                    {
                        // The key joins column and node id, for example "NOD_LowestRim.<guid>".
                        // Values are compared as strings, so "1.50" and "1.5" count as a change.
                        AddIfChanged(changes, column + "." + snapshot.SectionGuid,
                                     snapshot.LevelValues.TryGetValue(column, out var b) ? b : null,
                                     Convert.ToString(sewerObject.GetAnyPropertyValue(ObjectBaseProperty.Create(column))));
                    }
                    
                    var afterRef = sewerObject.GetAnyPropertyValue(ObjectBaseProperty.Create(TemplateRefColumn));
                    // Equals on the boxed raw values compares by value. The change is logged as
                    // resolved keys, so old and new may show the same key when two raw values map
                    // to it.
                    if (!Equals(snapshot.RefColumn, afterRef))
                    {
                        var afterCsv = ResolveCsvValueFromRef(valueListName, sewerObject);
                        changes.Add(new ObjectChange
                        {
                            Column = $"{TemplateRefColumn}.{snapshot.SectionGuid}",
                            OldValue = snapshot.RefCsvValue,
                            NewValue = afterCsv
                        });
                    }
                }
            });
            return changes.ToArray();
        }

        private static void AddIfChanged(System.Collections.Generic.List<ObjectChange> changes, string column,
                                         string before, string after)
        {
            // A null before and an empty after count as different here. Both are logged as empty
            // strings.
            if (Equals(before, after)) return;
            changes.Add(new ObjectChange
            {
                Column = column,
                OldValue = before ?? string.Empty,
                NewValue = after ?? string.Empty
            });
        }

        /// <summary>
        /// Translates the NOD_LS_Reference value to the corresponding key of
        /// the given value list of the loaded template. Returns "0" if not
        /// resolvable, NONE if the resolved key is the NONE marker, otherwise
        /// the key itself.
        /// </summary>
        internal static string ResolveCsvValueFromRef(string valueListName, ISewerObject sewerObject)
        {
            ObjectBaseProperty property = sewerObject.GetPropertyDefinitionByName("NOD_LS_Reference");
            string current = WCProject.CurrentProject.CurrentTemplateNode.GetTargetListValue(valueListName,
                sewerObject.GetAnyPropertyValue(property));
            if (string.IsNullOrEmpty(current))
                return "0";
            if (string.Equals(current, "NONE", StringComparison.OrdinalIgnoreCase))
                return "NONE";
            return current;
        }

        /// <summary>
        /// The value list shares its name with the reference column.
        /// </summary>
        private static string ResolveRefValueListName()
        {
            return "NOD_LS_Reference";
        }

        public class Snapshot
        {
            public Guid[] NodeIds;
            public DateTime CapturedAt;
            public string RefValueListName;
            /// <summary>Type and shape of a node captured by Capture(NODE); null otherwise.</summary>
            public string ObjType;
            public string ShapeWkt;
            public System.Collections.Generic.List<SnapshotSection> Sections = new System.Collections.Generic.List<SnapshotSection>();
        }

        public class SnapshotSection
        {
            public Guid SectionGuid;
            public string TemplateRef;
            public string RefCsvValue;
            /// <summary>
            /// Keeps the raw value so a change can be found even when the resolved key stays the
            /// same.
            /// </summary>
            public object RefColumn; 
            public  System.Collections.Generic.Dictionary<string, string> LevelValues = new System.Collections.Generic.Dictionary<string, string>();
            public SnapshotSection(Guid nodeId, ISewerObject sewerObject, string valueListName)
            {
                SectionGuid = nodeId;
                TemplateRef = Convert.ToString(sewerObject.GetAnyPropertyValue(ObjectBaseProperty.Create(TemplateRefColumn)));
                RefCsvValue = ResolveCsvValueFromRef(valueListName, sewerObject);
                RefColumn = sewerObject.GetAnyPropertyValue(ObjectBaseProperty.Create(TemplateRefColumn));
                foreach (var column in ProtectedLevelColumns)
                {
                    // Convert.ToString turns a null property value into an empty string, so stored
                    // values are never null.
                    LevelValues[column] = Convert.ToString(sewerObject.GetAnyPropertyValue(ObjectBaseProperty.Create(column)));
                }
            }
        }
    }
}

/*
 * Supports the node wizard with duplicate checks and template-driven enable flags. The two Find
 * methods query the current project's user database for other non-deleted nodes or sections
 * sharing a key and return their sort orders, which the two message methods turn into translated
 * text. CheckModuleRestrictionsFromTemplate decides from named views whether parts and entries
 * exist at all, and EvaluateTemplateConditions can then switch entries off from row values.
 */
using TORLATIX.App.ValvaRia.VX.UI.ProjectView;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TORLATIX.App.ValvaRia.VX.FormServices {
    static class NodeWizardService {
        internal static List<int> FindDuplicateNodes(string editedNodeKey, Guid editedNodePK, string editedNodeNumber) {
            if (string.IsNullOrEmpty(editedNodeKey)) {
                return new List<int>();
            }
            // Yields sort orders of other nodes with the same key, the edited one excluded by
            // primary key; null sort orders become 0.
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => {
                var query = context.NODE.Where(nod =>
                    nod.OBJ_Deleted == null &&
                    nod.OBJ_PK != editedNodePK &&
                    nod.OBJ_Key == editedNodeKey);
                if (SpecialModules.WrcAndDmsFeatures.IsGDMSStrangConcept()) {
                    //GDMS: unique identification based on OBJ_Key AND OBJ_Number
                    if (string.IsNullOrEmpty(editedNodeNumber)) {
                        // Here an empty number matches only nodes whose number is null.
                        query = query.Where(nod => nod.OBJ_Number == null);
                    }
                    else {
                        query = query.Where(nod => nod.OBJ_Number == editedNodeNumber);
                    }
                }
                return query.Select(nod => nod.OBJ_SortOrder ?? 0).ToList();
            });
        }

        internal static Dictionary<string, List<int>> FindDuplicateSections(IEnumerable<string> sectionKeys, IEnumerable<Guid> sectionIds) {
            // Only both inputs empty skips the query; keys without ids still query.
            if (!sectionKeys.Any() && !sectionIds.Any()) {
                return new Dictionary<string, List<int>>();
            }
            // Filtering runs in the query; ToList loads the rows, then grouping by key and mapping
            // null sort orders to 0 happen in memory, so keys without duplicates are absent.
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
                context.SECTION
                .Where(s =>
                    s.OBJ_Deleted == null &&
                    sectionKeys.Contains(s.OBJ_Key) &&
                    !sectionIds.Contains(s.OBJ_PK)
                ).ToList())
                .GroupBy(s => s.OBJ_Key)
                .ToDictionary(g => g.Key, g => g.Select(s => s.OBJ_SortOrder.GetValueOrDefault()).ToList());
        }

        internal static string GetDuplicateNodeMessage(string nodeKey, List<int> duplicatesSortOrders) {
            // Arguments are key, count and joined sort orders, e.g. "N1" with [3, 7] gives "N1", 2
            // and "3, 7".
            return string.Format(TranslationsCompatibility.TranslationsFromDataUpdateHandler.DuplicatesMessage(SewerItemType.Node), nodeKey, duplicatesSortOrders.Count, string.Join(", ", duplicatesSortOrders));
        }

        internal static string GetDuplicateSectionMessage(Dictionary<string, List<int>> duplicatesSortOrders) {
            StringBuilder sb = new StringBuilder();
            // Each key adds one line, so the result ends with a line break.
            duplicatesSortOrders.ForEach(s => {
                sb.AppendLine(string.Format(TranslationsCompatibility.TranslationsFromDataUpdateHandler.DuplicatesMessage(SewerItemType.Section), s.Key, s.Value.Count, string.Join(", ", s.Value)));
            });
            return sb.ToString();
        }

        internal static (bool Part, bool Entry) CheckModuleRestrictionsFromTemplate(WCTemplate template) {

            var nodeTemplatePart = template.Views.FirstOrDefault(t => t.Name == "detail_n_part_ukn");
            // Enabled only when the view exists with at least one column; null Columns makes the
            // lifted comparison false.
            bool partEnabled = (nodeTemplatePart != null && nodeTemplatePart.Columns?.Count > 0);

            var nodeTemplateEntry = template.Views.FirstOrDefault(t => t.Name == "detail_n_entry");
            bool entryEnabled = (nodeTemplateEntry != null && nodeTemplateEntry.Columns?.Count > 0);
            return (partEnabled, entryEnabled);
        }

        internal static (bool Part, bool Entry) EvaluateTemplateConditions(
            WCTemplate template,
            IEnumerable<NodeWizardRowModel> allWizardRowModels,
            bool canAddParts,
            bool canAddEntries) {

            // Parts pass through unchanged; entries are re-evaluated only when already allowed.
            bool partEnabled = canAddParts;
            bool entryEnabled = canAddEntries;

            if (entryEnabled) {

                //Connections to enable or disable entry 
                var connectionConditions = template.Views.Where(view => view.Columns != null).SelectMany(view => view.Columns.Select(column => column.ColumnActions)).SelectMany(t => t.Actions).Where(t => t.Actions.Any(action => action.IsConnectionsSpecified)).ToList();

                // Stays true when no condition is fulfilled, so entries stay enabled.
                bool entryConnectionsData = true;

                foreach (var conn in connectionConditions) {
                    foreach (var cond in conn.Conditions) {
                        // Conditions whose object type has no row model are skipped.
                        var itemsByType = allWizardRowModels.FirstOrDefault(t => t.Type.Name == cond.BoundProperty.ObjectName);
                        if (itemsByType == null) {
                            continue;
                        }
                        object val = itemsByType.GetValue(cond.BoundProperty.PropertyName);

                        if (cond.IsFulfilled(val)) {
                            // The break ends only this group's conditions; a later group with a
                            // fulfilled condition overwrites the value, so the last match wins.
                            entryConnectionsData = conn.Actions.First(t => t.IsConnectionsSpecified).Connections;
                            break;
                        }
                    }
                }
                entryEnabled = entryConnectionsData;
            }
            return (partEnabled, entryEnabled);
        }
    }
}

/*
 * Gathers inspection and document statistics for a set of nodes and decides whether a node can be
 * deleted. GetNodeInfo counts non-deleted inspections per node through the active node filter,
 * then adds counts of non-deleted DOCU records that point at those nodes. GetNodeUsageInfo lists
 * the keys of non-deleted SECTION rows that start or end at a node, split into laterals and other
 * sections. CanDeleteNode uses that list and writes translated reasons into the caller's builder.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TORLATIX.App.ValvaRia.VX.FormServices
{
    internal static class NodesControlService
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.GridContainer";

        /// <summary>
        /// Pobiera liczbę inspekcji i dokumentów węzłów oraz informację, czy węzeł był kontrolowany
        /// </summary>
        internal static Dictionary<Guid, NodeInfo> GetNodeInfo(WCUSEREntities context, IEnumerable<Guid> nodeIds)
        {
            var filter = ViewModelDataProvider.GetActiveFilterOrNull(SewerItemType.Node);

            // Only nodes with at least one matching inspection become keys, so callers must expect
            // ids from nodeIds to be missing. Inspected is true when any inspection has one of the
            // low three bits of Control set, with null treated as 0. For example, Control 8 gives
            // 8 & 7 = 0 (not inspected), while Control 5 gives 5 (inspected).
            var ret = VxFilterProvider.VxFilter.PrepareQuery<NODINSP>("NODE", filter, context)
                .AppendQuery(query => query
                    .Where(insp => insp.INS_Deleted == null)
                    .Where(insp => nodeIds.Contains(insp.INS_Node_FK)))
                .ExecuteQuery()
                .Select(insp => new { NodId = insp.INS_Node_FK, Control = insp.INS_Control })
                .GroupBy(insp => insp.NodId)
                .ToDictionary(
                    group => group.Key,
                    group => new NodeInfo
                    {
                        InspectionsCount = group.Count(),
                        Inspected = group.Any(secinsp => ((secinsp.Control ?? 0) & 7L) > 0)
                    });

            // Documents are counted only for nodes already in ret, so ret[g.Key] below always
            // finds an entry. Nodes without documents keep DocumentsCount at 0.
            foreach (var g in context.DOCU
                .Where(t => t.DOC_Record_REF != null && ret.Keys.Contains(t.DOC_Record_REF.Value) && t.DOC_Deleted == null)
                .GroupBy(t => t.DOC_Record_REF.Value)
                .ToDictionary(t => t.Key, t => t.Count()))
            {
                ret[g.Key].DocumentsCount = g.Value;
            }

            return ret;
        }

        /// <summary>
        /// Pobiera klucze odcinków oraz przyłączy, na których jest używany dany węzeł
        /// </summary>
        internal static (string sectionKeys, string lateralKeys) GetNodeUsageInfo(WCUSEREntities context, Guid nodePk)
        {
            // A row with the node at both ends is returned once, so its key is listed once.
            var query = context.SECTION.Where(t => t.OBJ_Deleted == null && (t.OBJ_FromNode_REF == nodePk || t.OBJ_ToNode_REF == nodePk))
                .Select(t => new { t.OBJ_Type, t.OBJ_Key, t.OBJ_SortOrder })
                .ToList();
            // A null key falls back to "#" plus the sort order, so key null with sort order 12
            // shows as "#12". With no matching rows, both strings are empty.
            string sectionKeys = string.Join(", ", query.Where(t => t.OBJ_Type != "LAT").Select(t => t.OBJ_Key ?? "#" + System.Convert.ToString(t.OBJ_SortOrder)));
            string lateralKeys = string.Join(", ", query.Where(t => t.OBJ_Type == "LAT").Select(t => t.OBJ_Key ?? "#" + System.Convert.ToString(t.OBJ_SortOrder)));
            return (sectionKeys, lateralKeys);
        }

        /// <summary>
        /// Sprawdza, czy mozna usunąć węzeł (czy nie jest używany w SECTION)
        /// </summary>
        internal static bool CanDeleteNode(WCUSEREntities context, NODE node, StringBuilder cantDeleteMessages)
        {
            var (usedBySections, usedByLaterals) = GetNodeUsageInfo(context, node.OBJ_PK);

            if (usedBySections.Trim() != "" || usedByLaterals.Trim() != "")
            {
                // Messages are appended rather than replaced, so one builder can collect reasons
                // for several nodes. The blank line below separates each node's block.
                cantDeleteMessages.AppendLine(Translation.Msg(CLASS_NAME, "ExecuteDelete_FailedForNode", "Can't delete node: {0}", node.OBJ_Key));
                if (!string.IsNullOrWhiteSpace(usedBySections))
                {
                    cantDeleteMessages.AppendLine(Translation.Msg(CLASS_NAME, "ExecuteDelete_FailedNodeUsedBySections", "Related sections: {0}", usedBySections));
                }
                if (!string.IsNullOrWhiteSpace(usedByLaterals))
                {
                    cantDeleteMessages.AppendLine(Translation.Msg(CLASS_NAME, "ExecuteDelete_FailedNodeUsedByLaterals", "Related laterals: {0}", usedByLaterals));
                }
                cantDeleteMessages.AppendLine();
                return false;
            }
            return true;
        }


        /// <summary>
        /// InspectionsCount and Inspected are set when the entry is built. DocumentsCount is filled
        /// in afterwards by a separate query.
        /// </summary>
        internal class NodeInfo
        {
            public int InspectionsCount { get; set; }
            public int DocumentsCount { get; set; }
            public bool Inspected { get; set; }
        }
    }
}

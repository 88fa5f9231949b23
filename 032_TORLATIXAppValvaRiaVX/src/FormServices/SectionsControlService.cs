/*
 * Builds per-object summaries for sections and nodes, keyed by primary key, and renumbers section
 * sort orders after a drag-and-drop. Section summaries come from the active view filter for mains
 * or laterals, restricted to the given ids. Document counts are then merged into that same
 * dictionary. Node summaries query nodes and their inspections directly. The reorder method
 * attaches the passed entities to the context, edits their sort orders and saves.
 */
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.Core;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.App.ValvaRia.VX.FormServices
{
    internal static class SectionsControlService
    {
        internal class SectionInfo
        {
            public int InspectionsCount { get; set; }
            public int DocumentsCount { get; set; }
            public bool Inspected { get; set; }
        }
        internal static Dictionary<Guid, SectionInfo> GetSectionsInfo(
            WCUSEREntities context, IEnumerable<Guid> sectionIds, bool isLateral)
        {
            var secType = isLateral ? SewerItemType.Lateral : SewerItemType.Main;
            var filter = ViewModelDataProvider.GetActiveFilterOrNull(secType);

            // Only sections with at least one non-deleted inspection passing the filter get an
            // entry, so callers must expect missing keys. A section counts as inspected when any
            // inspection has one of the low three INS_Control bits set.
            var ret =
                VxFilterProvider.VxFilter.PrepareQuery<SECINSP>("SECTION", filter, context)
                .AppendQuery(query => query.Where(insp => sectionIds.Contains(insp.INS_Section_FK) && insp.INS_Deleted == null))
                .ExecuteQuery(true, -1, -1)
                .Select(insp => new { SecId = insp.INS_Section_FK, Control = insp.INS_Control })
                .GroupBy(insp => insp.SecId) // SectionId
                .ToDictionary(group => group.Key, group => new SectionInfo()
                {
                    InspectionsCount = group.Count(),
                    Inspected = group.Any(secinsp => 
                        (secinsp.Control & 7L) > 0)
                });

            // Documents are counted only for keys already in ret, so the indexer below cannot
            // miss. Sections without documents keep DocumentsCount at 0.
            foreach (var itm in context.DOCU
                .Where(t => 
                    t.DOC_Record_REF != null
                    && ret.Keys.Contains(t.DOC_Record_REF.Value)
                    && t.DOC_Deleted == null
                )
                .GroupBy(t => t.DOC_Record_REF.Value)
                .ToDictionary(t => t.Key, t => t.Count()) 
            )
            {
                ret[itm.Key].DocumentsCount = itm.Value;
            }
            return ret;
        }
        internal class NodeInfo
        {
            public NODE Node { get; set; }
            public bool Inspected { get; set; }
        }
        internal static Dictionary<Guid, NodeInfo> GetNodesInfo(
            WCUSEREntities context, IEnumerable<Guid> nodeIds)
        {
            var ret = new Dictionary<Guid, NodeInfo>();
            var nodes =
                from node in context.NODE
                where node.OBJ_Deleted == null
                where nodeIds.Contains(node.OBJ_PK)
                select node;

            // A node counts as inspected only when a non-deleted inspection has bit 2 of
            // INS_Control set. The distinct ids are loaded once and then matched in memory for
            // each node.
            var nodesWithObservations = (
                from insp in context.NODINSP
                where nodeIds.Contains(insp.INS_Node_FK) && insp.INS_Deleted == null && (insp.INS_Control & 2) == 2
                select insp.INS_Node_FK).Distinct().ToList();

            foreach (var node in nodes)
            {
                var itm = new NodeInfo() { Node = node, Inspected = nodesWithObservations.Contains(node.OBJ_PK) };
                ret.Add(node.OBJ_PK, itm);
            }
            return ret;
        }

        /// <summary>
        /// Najde hlavní záznam inspekce a průzkumu na odbočce.
        /// </summary>
        /// <param name="context">Databázový kontext.</param>
        /// <param name="lateralSectionPK">Úsek odbočky.</param>
        internal static (Guid?, Guid?) FindMainSectionObservation(WCUSEREntities context, Guid lateralSectionPK)
        {
            // Takes the newest inspection by start date, then by start time, whose non-deleted
            // observation points at the lateral. It returns both keys, or both null when none
            // exists.
            var res =
                (from insp in context.SECINSP
                 join obs in context.SECOBS on insp.INS_PK equals obs.OBS_Inspection_FK
                where insp.INS_Deleted == null && obs.OBS_Deleted == null && obs.OBS_LateralSection_REF == lateralSectionPK
                orderby insp.INS_StartDate descending, insp.INS_StartTime descending
                select new { ins_pk = obs.OBS_Inspection_FK, obs_pk = obs.OBS_PK }).FirstOrDefault();

            if (res != null)
            {
                return (res.ins_pk, res.obs_pk);
            }

            return (null, null);
        }
        
        /// <summary>
        /// The list is expected to already be in its new order. The dropped item gets
        /// droppedSortOrder, or sectionCount when that is null, and the items it passed over are
        /// shifted by one.
        /// </summary>
        internal static void UpdateSortOrderAfterDragDrop(WCUSEREntities context, 
            List<EntityObject> dataObjects, int draggedIndex, int insertAtIndex, int? droppedSortOrder, int sectionCount)
        {
            foreach (var dataObject in dataObjects)
                context.Attach(dataObject);

            ((SECTION)dataObjects[insertAtIndex]).OBJ_SortOrder = droppedSortOrder ?? sectionCount;


            // Example: dragging from index 1 to 4 gives minimum 1 and maximum 5. Items 1 to 3 are
            // decremented and index 4 is skipped. Dragging from 4 to 1 gives minimum 2 and maximum
            // 5, so items 2 to 4 are incremented.
            var minimum = draggedIndex < insertAtIndex ? draggedIndex : insertAtIndex + 1;
            var maximum = (draggedIndex > insertAtIndex ? draggedIndex : insertAtIndex) + 1;
            for (int i = minimum; i < maximum; i++)
            {
                if (i != insertAtIndex)
                {
                    if (i < insertAtIndex)
                    {
                        ((SECTION)dataObjects[i]).OBJ_SortOrder = ((SECTION)dataObjects[i]).OBJ_SortOrder - 1;
                    }
                    else
                    {
                        ((SECTION)dataObjects[i]).OBJ_SortOrder = ((SECTION)dataObjects[i]).OBJ_SortOrder + 1;
                    }
                }
            }

            context.SaveChanges(false);
        }
    }
}

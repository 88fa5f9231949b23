/*
 * Clears node shape WKT and complex shape, limited to nodes selected on the node form or, without
 * a selection, to those matching the node active filter.
 */
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate
{
    internal class NodeClearCoordinateHandler : BaseClearCoordinateHandler
    {
        protected override string BaseSql => "UPDATE NODE SET OBJ_Shape_WKT = NULL, OBJ_Complex_Shape = NULL";
        protected override string IsClearableSql => "SELECT COUNT(1) FROM NODE WHERE " +
            "OBJ_Shape_WKT IS NOT NULL";

        protected override string FilteringColumn => "OBJ_PK";

        public NodeClearCoordinateHandler()
        {
            _tableName = "NODE";
            _filterQuery = VxFilter.NodeActiveFilter;
            _form = WCProject.CurrentProject.NodeForm as FormBase;
        }

        /// <summary>
        /// Ids come from the form selection first, then the filter; with neither, the condition is
        /// empty and all nodes are cleared.
        /// </summary>
        protected override void PrepareConditions()
        {
            _conditions.Add(GetConditionFromIdsToClear(FilteringColumn, GetObjectsIdsToClear<NODE>()));
        }
    }
}

/*
 * Clears section shapes for one pipe type, "SEC" or "LAT", and then the shapes of their
 * inspections. The type chooses the active filter and the form whose selection narrows the update.
 */
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate
{
    internal class SectionClearCoordinateHandler : BaseClearCoordinateHandler
    {
        private string _type;

        protected override string BaseSql => "UPDATE SECTION SET OBJ_Shape_WKT = NULL";
        protected override string IsClearableSql => "SELECT COUNT(1) FROM SECTION WHERE " +
            "OBJ_Shape_WKT IS NOT NULL";
        protected override string FilteringColumn => "OBJ_PK";

        public SectionClearCoordinateHandler(string pipeType)
        {
            _tableName = "SECTION";
            _filterQuery = pipeType == "LAT"?VxFilter.LateralActiveFilter:VxFilter.SectionActiveFilter;
            _type = pipeType;
            _form = pipeType == "LAT"? WCProject.CurrentProject.LSForm as FormBase: WCProject.CurrentProject.SectionForm as FormBase;
        }

        /// <summary>
        /// base.ClearCoordinates runs PrepareConditions, which sets _ids, so the inspection handler
        /// must run after it to receive the same section keys.
        /// </summary>
        public override void ClearCoordinates()
        {
            base.ClearCoordinates();

            new InspectionClearCoordinateHandler(_type, _ids)
                .ClearCoordinates();
        }

        protected override void PrepareConditions()
        {
            // Kept in _ids for the inspection pass as well as used here.
            _ids = GetObjectsIdsToClear<SECTION>();
            _conditions.Add(GetConditionFromIdsToClear(FilteringColumn, _ids));
            _conditions.Add(GetSectionTypeCondition(_type));
        }
        private string GetSectionTypeCondition(string pipeType)
        {
            return $"OBJ_Type = '{pipeType}'";
        }
    }
}

/*
 * Clears inspection shapes for sections of one pipe type, optionally only for given section keys;
 * the section handler runs it after clearing the sections themselves.
 */
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate
{
    internal class InspectionClearCoordinateHandler : BaseClearCoordinateHandler
    {
        private string _type;

        protected override string BaseSql => "UPDATE SECINSP SET INS_Shape_WKT = NULL";
        protected override string IsClearableSql => "SELECT COUNT(1) FROM SECINSP WHERE " +
            "INS_Shape_WKT IS NOT NULL";
        protected override string FilteringColumn => "INS_Section_FK";

        public InspectionClearCoordinateHandler(string parentSectionType, IEnumerable<Guid> ids)
        {
            _ids = ids is null ? null : ids.ToList();
            _type = parentSectionType;
        }

        /// <summary>
        /// The ids are section keys matched on INS_Section_FK. If they are null the list condition
        /// is empty, and every inspection under sections of that type is cleared.
        /// </summary>
        protected override void PrepareConditions()
        {
            _conditions.Add(GetConditionFromIdsToClear(FilteringColumn, _ids));
            _conditions.Add(GetInspectionParentTypeCondition(_type));
        }

        public static string GetInspectionParentTypeCondition(string pipeType)
        {
            return "INS_Section_FK IN " +
                $"(SELECT OBJ_PK FROM SECTION WHERE OBJ_Type = '{pipeType}')";
        }
    }
}

/*
 * Clears observation shapes in NODOBS or SECOBS. The constructor picks the filter and parent form
 * from the table and pipe type. PrepareConditions limits the update by selected or filtered
 * observation keys. For SECOBS it also limits by the pipe type of the section that owns each
 * observation's inspection. Selection is read from the form's observation control, and the filter
 * fallback ignores connected filters.
 */
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate
{
    internal class ObsClearCoordinateHandler : BaseClearCoordinateHandler
    {
        private string _type;

        protected override string BaseSql => $"UPDATE {_tableName} SET OBS_Shape_WKT = NULL";
        protected override string FilteringColumn => "OBS_PK";
        protected override string IsClearableSql => $"SELECT COUNT(1) FROM {_tableName} WHERE OBS_Shape_WKT IS NOT NULL";

        public ObsClearCoordinateHandler(string tableName, string pipeType = null)
        {
            _tableName = tableName;
            // NODOBS uses the node observation filter. Otherwise "LAT" selects the lateral filter,
            // and any other type, null included, the section filter.
            _filterQuery = tableName == "NODOBS" ? VxFilter.NodeObservationFilter :
                pipeType == "LAT" ? VxFilter.LateralObservationFilter :
                VxFilter.SectionObservationFilter;

            _type = pipeType;
            _form = GetObservationcontrolParentForm(tableName, pipeType);
        }

        protected override void PrepareConditions()
        {
            _conditions.Add(GetConditionFromIdsToClear(FilteringColumn, GetObjectsIdsToClear()));

            if (_tableName == "SECOBS")
            {
                _conditions.Add(GetSecObsSectionTypeCondition());
            }
        }
        /// <summary>
        /// Follows observation to inspection to section, keeping observations whose inspection
        /// belongs to a section with OBJ_Type equal to _type.
        /// </summary>
        private string GetSecObsSectionTypeCondition()
        {
            return "OBS_Inspection_FK IN " +
                $"(SELECT INS_PK FROM SECINSP WHERE {InspectionClearCoordinateHandler.GetInspectionParentTypeCondition(_type)})";
        }

        private FormBase GetObservationcontrolParentForm(string tableName, string pipeType = null)
        {
            if (tableName == "NODOBS")
            {
                return WCProject.CurrentProject.NodeForm as FormBase;
            }

            if (pipeType == "LAT")
            {
                return WCProject.CurrentProject.LSForm as FormBase;
            }

            return WCProject.CurrentProject.SectionForm as FormBase;
        }

        private List<Guid> GetObjectsIdsToClear()
        {
            if (_tableName == "NODOBS")
            {
                return GetObjectsIdsToClear<NODOBS>();
            }

            return GetObjectsIdsToClear<SECOBS>();
        }

        /// <summary>
        /// Reads the multiselect state of the observation control rather than that of the main
        /// object grid.
        /// </summary>
        protected override List<Guid> GetSelectedObjectIds()
        {
            if (!(_form?.IsObservationsControlsMultiselectChecked ?? false))
            {
                return null;
            }

            return _form.GetChildObservationControlSelectedIds().ToList();
        }

        /// <summary>
        /// Unlike the base, only the filter query's own conditions count; with none it returns null
        /// and no key restriction applies.
        /// </summary>
        protected override List<Guid> GetObjectsIdsToClearFromFilter<T>()
        {
            var vxFilter = VxFilterProvider.VxFilter as VxFilter;

            if (_filterQuery?.Conditions == null)
            {
                return null;
            }

            return vxFilter.PrepareQuery<T>(_tableName, _filterQuery)
                 .ExecuteKeyQuery();
        }
    }
}

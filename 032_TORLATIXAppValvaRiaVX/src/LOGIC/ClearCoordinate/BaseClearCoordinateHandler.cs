/*
 * Shared base for handlers that blank stored shape WKT in one project table. The update is
 * narrowed by the objects selected on a form or, without a selection, by an active filter.
 * ClearCoordinates calls the subclass's PrepareConditions to fill _conditions and _parameters,
 * appends those conditions to BaseSql and runs the statement with the parameters. IsClearable runs
 * IsClearableSql alone, so it counts over the whole table without any selection or filter.
 * Conditions and parameters build up on the instance, and nothing here clears them.
 */
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Text;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate
{
    internal abstract class BaseClearCoordinateHandler
    {
        /// <summary>
        /// Read on every access, so it follows whichever project is open at that moment.
        /// </summary>
        protected UserDatabase _database => WCProject.CurrentProject.UserDatabase;
        protected VXFilterQueryDefinition _filterQuery;
        protected List<Guid> _ids;
        protected string _tableName;
        protected List<string> _conditions = new List<string>();
        // The ids of the conditions are passed as parameters: the project database keeps keys as
        // binary values, which text literals never match.
        protected List<object> _parameters = new List<object>();
        protected FormBase _form;
        protected VxFilter VxFilter => VxFilterProvider.VxFilter as VxFilter;

        protected abstract string BaseSql { get; }
        protected abstract string IsClearableSql { get; }
        protected abstract string FilteringColumn { get; }

        public virtual void ClearCoordinates()
        {
            PrepareConditions();
            string sql = AddConditionsToStatement(BaseSql);
            _database.Entity.ExecuteStoreCommand(sql, _parameters.ToArray());
        }

        public virtual bool IsClearable()
        {
            int result = _database.ExecuteFunc(context => context.ExecuteStoreQuery<int>(IsClearableSql).FirstOrDefault());
            return result > 0;
        }

        protected abstract void PrepareConditions();

        /// <summary>
        /// Joins the non-empty conditions: the first gets WHERE, the later ones AND, and empty ones
        /// are skipped. With conditions ["", "OBJ_Type = 'SEC'"] the result is sql + " WHERE
        /// OBJ_Type = 'SEC'". With no usable condition, sql comes back unchanged and the update
        /// covers the whole table.
        /// </summary>
        protected string AddConditionsToStatement(string sql)
        {
            var sb = new StringBuilder(sql);
            // True until a WHERE has been written.
            bool whereAdded = true;

            for (int i = 0; i < _conditions.Count; i++)
            {
                if (!string.IsNullOrEmpty(_conditions[i]))
                {
                    if (whereAdded)
                    {
                        sb.Append(" WHERE " + _conditions[i]);

                        whereAdded = false;
                        continue;
                    }

                    sb.Append(" AND " + _conditions[i]);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Placeholders are numbered from the current parameter count, so they stay aligned with
        /// _parameters across several calls. With one parameter already stored, ids a and b give
        /// "OBJ_PK IN ({1}, {2} )". Null or empty ids give an empty string, which
        /// AddConditionsToStatement drops, so the ids then restrict nothing.
        /// </summary>
        protected string GetConditionFromIdsToClear(string column, List<Guid> ids)
        {
            if (ids == null || ids.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder builder = new StringBuilder(column + " IN (");

            for (int i = 0; i < ids.Count; i++)
            {
                if (i != 0)
                {
                    builder.Append(", ");
                }

                builder.Append("{" + _parameters.Count + "}");
                _parameters.Add(ids[i]);
            }

            builder.Append(" )");

            return builder.ToString();
        }

        /// <summary>
        /// A form selection takes priority over the filter; null from both means no restriction by
        /// id.
        /// </summary>
        protected List<Guid> GetObjectsIdsToClear<T>() where T : EntityObject
        {
            List<Guid> ids = GetSelectedObjectIds();

            if (ids != null && ids.Count() > 0)
            {
                return ids;
            }

            return GetObjectsIdsToClearFromFilter<T>();
        }

        /// <summary>
        /// Returns null when the filter query has no conditions and no connected filter is active.
        /// </summary>
        protected virtual List<Guid> GetObjectsIdsToClearFromFilter<T>() where T : EntityObject
        {
            var vxFilter = VxFilterProvider.VxFilter as VxFilter;

            if (_filterQuery?.Conditions == null && !vxFilter.IsAnyConnectedFilterActive())
            {
                return null;
            }

            return vxFilter.PrepareQuery<T>(_tableName, _filterQuery)
                 .ExecuteKeyQuery();
        }

        protected virtual List<Guid> GetSelectedObjectIds()
        {
            if (!(_form?.IsMultiSelectActive() ?? false))
            {
                return null;
            }

            return _form.CurrentMainObjectIds().ToList();
        }
    }
}

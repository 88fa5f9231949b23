using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy
{
    /// <summary>
    /// Groups the main objects (sections or laterals, or nodes) by the value of one of their
    /// columns: the custom grouping's column, else their group (OBJ_Group) — the simple grouping.
    /// The groups come in the order of their values; objects without a value form the group with
    /// the empty name.
    /// </summary>
    public class ColumnGroupByDataStrategy : IGroupByDataStrategy
    {
        public const string SimpleGroupingColumn = nameof(SECTION.OBJ_Group);

        public List<GroupByItem> GroupingItems { get; set; } = new List<GroupByItem>();

        public void LoadData(IEnumerable<Guid> mainObjectIds, ObjectContext objectContext, CustomGroupByData groupByData, bool isLateral)
        {
            var context = (WCUSEREntities)objectContext;
            List<Guid> ids = mainObjectIds.ToList();
            string column = groupByData?.Column ?? SimpleGroupingColumn;
            // Sections and laterals are rows of SECTION, so isLateral asks for the same table.
            List<EntityObject> objects = context.SECTION.Where(s => ids.Contains(s.OBJ_PK)).ToList<EntityObject>();
            objects.AddRange(context.NODE.Where(n => ids.Contains(n.OBJ_PK)).ToList());
            GroupingItems = objects
                .GroupBy(o => Convert.ToString(o.GetValue(column)) ?? string.Empty)
                .OrderBy(g => g.Key, StringComparer.CurrentCultureIgnoreCase)
                .Select(g =>
                {
                    var item = new GroupByItem { Name = g.Key };
                    item.ObjectIds.AddRange(g.Select(o => (Guid)o.GetValue("OBJ_PK")));
                    return item;
                }).ToList();
        }

        /// <summary>Each row gets the objects of its group (GroupByExternalId); a row of no group gets none.</summary>
        public void LoadRehabGroupingData<T>(IEnumerable<Guid> mainObjectIds, GridModelBindingList<T> rows, WCUSEREntities context, CustomGroupByData groupByData) where T : EditModelBase
        {
            LoadData(mainObjectIds, context, groupByData, false);
            foreach (T row in rows)
                row.GroupByExternalId = GroupingItems.FirstOrDefault(g => g.ObjectIds.Contains(row.Id))?.ObjectIds ?? new List<Guid>();
        }
    }
}

/*
 * Strategy contract for grouping data. LoadData works from main object ids through an object
 * context and takes a lateral flag. LoadRehabGroupingData fills a typed grid binding list from a
 * WCUSEREntities context. GroupingItems is a settable list.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy
{
    public interface IGroupByDataStrategy
    {
        List<GroupByItem> GroupingItems { get; set; }

        void LoadData(IEnumerable<Guid> mainObjectIds, ObjectContext objectContext, CustomGroupByData groupByData, bool isLateral);

        void LoadRehabGroupingData<T>(IEnumerable<Guid> mainObjectIds, GridModelBindingList<T> rows, WCUSEREntities context, CustomGroupByData groupByData) where T : EditModelBase;
    }
}

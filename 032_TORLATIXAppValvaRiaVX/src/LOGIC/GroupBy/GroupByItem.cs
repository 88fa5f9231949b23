using System;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy
{
    /// <summary>
    /// One group a group-by strategy loaded for the main objects (IGroupByDataStrategy.GroupingItems):
    /// the value that names it and the objects that hold it.
    /// </summary>
    public class GroupByItem
    {
        public string Name { get; set; }

        public List<Guid> ObjectIds { get; } = new List<Guid>();
    }
}

using System.Collections.Generic;
using TORLATIX.Core.UI.Model;

namespace TORLATIX.Core.UI.Infrastructure
{
    /// <summary>
    /// The data source of a global meta grid (equipment, operators, participants, work groups, work
    /// processes): rows over the data layer's keyed entities, bound through the template's columns
    /// like GridModelBindingList.
    /// </summary>
    public class WCv2GridModelBindingList<T> : GridModelBindingList<T> where T : IBaseGridRowModel
    {
        public WCv2GridModelBindingList(IEnumerable<GridColumnInfo> columns) : base(columns)
        {
        }
    }
}

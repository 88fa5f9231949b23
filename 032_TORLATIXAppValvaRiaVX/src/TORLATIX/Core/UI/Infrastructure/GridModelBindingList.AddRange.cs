using System.Collections.Generic;

namespace TORLATIX.Core.UI.Infrastructure
{
    public partial class GridModelBindingList<T>
    {
        /// <summary>Adds the rows at the end, in their order.</summary>
        public void AddRange(IEnumerable<T> rows)
        {
            foreach (T row in rows)
                Add(row);
        }
    }
}

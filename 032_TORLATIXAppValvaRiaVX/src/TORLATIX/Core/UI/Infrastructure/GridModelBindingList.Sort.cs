using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.Core.UI.Infrastructure
{
    public partial class GridModelBindingList<T>
    {
        /// <summary>Puts the rows in the row model's own order (IComparable); rows of a model without one keep their order.</summary>
        public void Sort()
        {
            if (!typeof(IComparable<T>).IsAssignableFrom(typeof(T)) && !typeof(IComparable).IsAssignableFrom(typeof(T)))
                return;
            ReplaceWith(this.OrderBy(row => row, Comparer<T>.Default).ToList());
        }
    }
}

using System;
using System.Linq;

namespace TORLATIX.Core.UI.Infrastructure
{
    public partial class GridModelBindingList<T>
    {
        /// <summary>Adds the row at the end.</summary>
        public void Insert(T row) => Add(row);

        /// <summary>The row with this id takes the changed entity; no row has it, nothing happens.</summary>
        public void Update(object dataObject, Guid id)
        {
            int index = IndexOf(this.FirstOrDefault(r => r.Id == id));
            if (index < 0)
                return;
            this[index].Update(dataObject);
            ResetItem(index);
        }

        /// <summary>Removes the row with this id, if there is one.</summary>
        public void Remove(Guid id)
        {
            int index = IndexOf(this.FirstOrDefault(r => r.Id == id));
            if (index >= 0)
                RemoveAt(index);
        }
    }
}

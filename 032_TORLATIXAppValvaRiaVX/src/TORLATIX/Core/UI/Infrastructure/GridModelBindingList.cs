using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TORLATIX.Core.UI.Model;

namespace TORLATIX.Core.UI.Infrastructure
{
    /// <summary>
    /// The data source of a project grid: its rows, and one bound property per column that reads and
    /// writes the cell through the row model, so a grid bound to it shows the template's columns.
    /// </summary>
    public partial class GridModelBindingList<T> : BindingList<T>, ITypedList where T : IBaseGridRowModel
    {
        private readonly PropertyDescriptorCollection _properties;

        public GridModelBindingList(IEnumerable<GridColumnInfo> columns)
        {
            Columns = columns.ToList();
            _properties = new PropertyDescriptorCollection(Columns.Select(c => (PropertyDescriptor)new ColumnDescriptor(c)).ToArray());
        }

        public List<GridColumnInfo> Columns { get; }

        /// <summary>Replaces all rows; with notify false the grid hears of it only at its next reset.</summary>
        public void ReplaceWith(IEnumerable<T> rows, bool notify = true)
        {
            bool raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            Clear();
            foreach (T row in rows)
            {
                Add(row);
            }
            RaiseListChangedEvents = raise;
            if (notify)
            {
                ResetBindings();
            }
        }

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) => _properties;

        public string GetListName(PropertyDescriptor[] listAccessors) => typeof(T).Name;

        private class ColumnDescriptor : PropertyDescriptor
        {
            private readonly GridColumnInfo _column;

            public ColumnDescriptor(GridColumnInfo column) : base(column.Key, null)
            {
                _column = column;
            }

            public override Type ComponentType => typeof(T);

            public override bool IsReadOnly => _column.RefersTo != null && !_column.IsReferenceSelection;

            public override Type PropertyType => _column.DataType ?? typeof(object);

            public override string DisplayName => _column.Caption ?? _column.BoundColumn;

            public override object GetValue(object component) => ((T)component).GetValue(_column);

            public override void SetValue(object component, object value)
            {
                ((T)component).SetValue(_column, value);
                OnValueChanged(component, EventArgs.Empty);
            }

            public override bool CanResetValue(object component) => false;

            public override void ResetValue(object component)
            {
            }

            public override bool ShouldSerializeValue(object component) => false;
        }
    }
}

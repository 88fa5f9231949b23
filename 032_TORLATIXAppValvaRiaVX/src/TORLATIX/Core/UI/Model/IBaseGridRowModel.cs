using System;
using TORLATIX.Core.UI.Infrastructure;

namespace TORLATIX.Core.UI.Model
{
    /// <summary>
    /// A row of a project grid: reads and writes its cells by column and wraps one data object.
    /// </summary>
    public interface IBaseGridRowModel
    {
        Guid Id { get; }

        object DataObject { get; }

        bool IsClone { get; }

        object GetValue(GridColumnInfo column);

        void SetValue(GridColumnInfo column, object value);

        void Invalidate();

        void Update(object dataObject);
    }
}

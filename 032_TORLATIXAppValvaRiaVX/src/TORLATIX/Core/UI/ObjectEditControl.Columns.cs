using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.Core.UI
{
    /// <summary>The edit grid's row list and columns, and how its columns are set up again.</summary>
    public partial class ObjectEditControl<T>
    {
        /// <summary>The list the edit grid is bound to (holding the row being edited); null before one is set.</summary>
        public GridModelBindingList<T> DataSource => Grid.DataSource as GridModelBindingList<T>;

        /// <summary>The edit grid's columns.</summary>
        public IEnumerable<GridColumnInfo> Columns => DataSource?.Columns ?? Enumerable.Empty<GridColumnInfo>();

        /// <summary>The edit grid's columns for the current user under the program's settings.</summary>
        protected GridConfig GetGridConfig() => new GridConfig
        {
            Columns = Columns,
            ApplicationConfig = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration,
            UserPermissions = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.CurrentUser?.UserLevel ?? 0
        };

        /// <summary>Sets the edit grid's columns up again from their infos (captions, order, which are shown).</summary>
        protected virtual void ResetGridColumnInfos()
        {
            Grid.UpdateColumns(GetGridConfig());
        }
    }
}

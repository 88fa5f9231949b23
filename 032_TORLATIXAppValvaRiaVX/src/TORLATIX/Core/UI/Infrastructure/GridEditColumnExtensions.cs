using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.Core.UI.Infrastructure
{
    /// <summary>The edit grids' column set-up and the grids' accessibility names.</summary>
    public static class GridEditColumnExtensions
    {
        /// <summary>
        /// Sets one edit column up from its info: its caption, shown while the configured columns
        /// hold it, and open to input unless it shows a referenced object's value that cannot be
        /// chosen. A null column (not in the grid) is skipped.
        /// </summary>
        public static void UpdateEditColumn(this UltraGrid grid, UltraGridBand band, UltraGridColumn column, GridColumnInfo info, GridConfig config)
        {
            if (column == null || info == null)
                return;
            column.Header.Caption = info.Caption ?? info.BoundColumn;
            column.Hidden = config?.Columns != null && !config.Columns.Any(c => c.Key == info.Key);
            column.CellActivation = info.RefersTo != null && !info.IsReferenceSelection ? Activation.Disabled : Activation.AllowEdit;
        }

        /// <summary>Names the grid for screen readers after its control.</summary>
        public static void SetupGridAccessibility(this UltraGrid grid)
        {
            grid.AccessibleRole = AccessibleRole.Table;
            grid.AccessibleName = grid.AccessibleName ?? grid.Parent?.Name ?? grid.Name;
        }
    }
}

using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.Core.UI.Infrastructure
{
    /// <summary>How the list grids show their selected record.</summary>
    public static class GridSelectionExtensions
    {
        /// <summary>A click selects the whole record, one at a time.</summary>
        public static void SetSelectedRecordStyle(this UltraGrid grid)
        {
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
        }
    }
}

using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.Core.UI.Infrastructure
{
    /// <summary>The list grids' common layout, columns and selection.</summary>
    public static class GridExtensions
    {
        /// <summary>
        /// The list font (unset parts keep the grid's own) and, when given, the back colour of selected rows.
        /// </summary>
        public static void UpdateGridLayout(this UltraGrid grid, FontData font, Color? selectedRowColor = null)
        {
            if (font != null)
            {
                grid.Font = new Font(font.Name ?? grid.Font.Name, font.SizeInPoints > 0 ? font.SizeInPoints : grid.Font.SizeInPoints);
            }
            if (selectedRowColor.HasValue)
            {
                grid.DefaultCellStyle.SelectionBackColor = selectedRowColor.Value;
                grid.DefaultCellStyle.SelectionForeColor = Color.Black;
            }
        }

        /// <summary>Shows the configured columns in their order with their captions; the grid's other columns are hidden.</summary>
        public static void UpdateColumns(this UltraGrid grid, GridConfig config)
        {
            List<GridColumnInfo> columns = config.Columns?.ToList() ?? new List<GridColumnInfo>();
            foreach (DataGridViewColumn gridColumn in grid.Columns)
            {
                int index = columns.FindIndex(c => c.Key == gridColumn.DataPropertyName || c.Key == gridColumn.Name);
                gridColumn.Visible = index >= 0;
                if (index >= 0)
                {
                    gridColumn.HeaderText = columns[index].Caption;
                    gridColumn.DisplayIndex = index;
                }
            }
        }

        /// <summary>The row object of the first selected row, else of the current row; default when there is none.</summary>
        public static T GetSelected<T>(this UltraGrid grid) where T : class
        {
            return grid.GetMultipleSelected<T>().FirstOrDefault();
        }

        /// <summary>The row objects of the selected rows, else of the current row.</summary>
        public static List<T> GetMultipleSelected<T>(this UltraGrid grid) where T : class
        {
            List<T> selected = grid.Selected.Rows.Select(r => r.ListObject).OfType<T>().ToList();
            if (selected.Count == 0 && grid.CurrentRow?.DataBoundItem is T current)
            {
                selected.Add(current);
            }
            return selected;
        }
    }
}

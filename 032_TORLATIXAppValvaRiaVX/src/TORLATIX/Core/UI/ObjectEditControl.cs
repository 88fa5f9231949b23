using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.Model;

namespace TORLATIX.Core.UI
{
    /// <summary>
    /// The edit grid of a list-edit control: it shows the one row being edited, bound through the
    /// GridModelBindingList the caller sets as the grid's data source, so cell edits go to the row model.
    /// </summary>
    public partial class ObjectEditControl<T> : UserControl where T : IBaseGridRowModel
    {
        public ObjectEditControl()
        {
            Grid = new UltraGrid { Dock = DockStyle.Fill, MultiSelect = false };
            Controls.Add(Grid);
        }

        public UltraGrid Grid { get; }

        private GridModelBindingList<T> Rows => (GridModelBindingList<T>)Grid.DataSource;

        /// <summary>Shows the row in the edit grid.</summary>
        public void Edit(T row)
        {
            Rows.ReplaceWith(new[] { row });
        }

        /// <summary>The row being edited, with the value of a cell still in edit committed.</summary>
        public T GetObject()
        {
            Grid.EndEdit();
            return Rows.Count > 0 ? Rows[0] : default;
        }

        /// <summary>Unset parts of the font data (no name, size 0) keep the grid's own.</summary>
        public void UpdateFont(FontData font)
        {
            if (font == null)
            {
                return;
            }
            Grid.Font = new Font(font.Name ?? Grid.Font.Name, font.SizeInPoints > 0 ? font.SizeInPoints : Grid.Font.SizeInPoints);
        }

        /// <summary>Sets the edit grid's columns up again and opens or closes its writable columns to input.</summary>
        public virtual void UpdateEditColumns(bool editable)
        {
            Grid.ReadOnly = false;
            ResetGridColumnInfos();
            Grid.ReadOnly = !editable;
        }
    }
}

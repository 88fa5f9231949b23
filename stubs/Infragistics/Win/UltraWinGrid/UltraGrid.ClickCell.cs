// Stand-in for Infragistics WinForms grids: the cell click event, inserted unbound columns and a row's look and visibility.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGrid
	{
		/// <summary>Raised when the user clicks a cell (not a header).</summary>
		public event ClickCellEventHandler ClickCell;

		protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
		{
			base.OnCellMouseClick(e);
			if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
			{
				ClickCell?.Invoke(this, new ClickCellEventArgs(new UltraGridCell(base.Rows[e.RowIndex].Cells[e.ColumnIndex])));
			}
		}
	}

	public delegate void ClickCellEventHandler(object sender, ClickCellEventArgs e);

	public class ClickCellEventArgs : EventArgs
	{
		public ClickCellEventArgs(UltraGridCell cell)
		{
			Cell = cell;
		}

		public UltraGridCell Cell { get; }
	}

	public partial class BandColumnsCollection
	{
		public int Count => _grid.Columns.Count;

		/// <summary>Inserts an unbound column with this key at the index.</summary>
		public UltraGridColumn Insert(int index, string key)
		{
			var column = new DataGridViewTextBoxColumn { Name = key, HeaderText = key };
			_grid.Columns.Insert(Math.Min(index, _grid.Columns.Count), column);
			return new UltraGridColumn(column);
		}
	}

	public partial class UltraGridColumn
	{
		/// <summary>The type of the column's values.</summary>
		public Type DataType
		{
			get => _column.ValueType;
			set => _column.ValueType = value;
		}
	}

	public partial class UltraGridRow
	{
		/// <summary>The look of the row's cells; a colour set here paints the whole row.</summary>
		public Appearance CellAppearance
		{
			get
			{
				var appearance = new Appearance { BackColor = _row.DefaultCellStyle.BackColor, ForeColor = _row.DefaultCellStyle.ForeColor };
				appearance.Changed += (sender, e) =>
				{
					_row.DefaultCellStyle.BackColor = appearance.BackColor;
					_row.DefaultCellStyle.ForeColor = appearance.ForeColor;
				};
				return appearance;
			}
		}

		public bool Hidden
		{
			get => !_row.Visible;
			set
			{
				if (_grid.CurrentRow == _row && value)
				{
					_grid.CurrentCell = null;
				}
				_row.Visible = !value;
			}
		}
	}
}

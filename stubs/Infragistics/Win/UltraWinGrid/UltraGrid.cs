// Stand-in for Infragistics WinForms: the data grid, over a WinForms DataGridView.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A grid bound to a list; its rows carry the bound row objects.</summary>
	public partial class UltraGrid : DataGridView
	{
		public UltraGrid()
		{
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			Selected = new SelectedRowsHolder(this);
			ActiveRowScrollRegion = new RowScrollRegion(this);
		}

		/// <summary>Raised when a button cell of the grid is clicked.</summary>
		public event CellEventHandler ClickCellButton;

		/// <summary>Raised after the set of selected rows changed.</summary>
		public event AfterSelectChangeEventHandler AfterSelectChange;

		/// <summary>The row holding the current cell; null when there is none.</summary>
		public UltraGridRow ActiveRow => CurrentRow == null || CurrentRow.IsNewRow ? null : new UltraGridRow(this, CurrentRow);

		public RowScrollRegion ActiveRowScrollRegion { get; }

		protected override void OnCellContentClick(DataGridViewCellEventArgs e)
		{
			base.OnCellContentClick(e);
			if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Columns[e.ColumnIndex] is DataGridViewButtonColumn)
			{
				ClickCellButton?.Invoke(this, new CellEventArgs(new UltraGridCell(base.Rows[e.RowIndex].Cells[e.ColumnIndex])));
			}
		}

		private bool _inAfterSelectChange;

		/// <summary>A selection its own AfterSelectChange handlers make, or one made while the grid is on no window (being removed or disposed), is not reported (as the grid reports user selections only).</summary>
		protected override void OnSelectionChanged(EventArgs e)
		{
			base.OnSelectionChanged(e);
			if (_inAfterSelectChange || IsDisposed || FindForm() == null)
				return;
			_inAfterSelectChange = true;
			try
			{
				AfterSelectChange?.Invoke(this, new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
			}
			finally
			{
				_inAfterSelectChange = false;
			}
		}

		/// <summary>The grid's rows in display order.</summary>
		public new RowsCollection Rows => new RowsCollection(base.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => new UltraGridRow(this, r)).ToList());

		public SelectedRowsHolder Selected { get; }

		public class SelectedRowsHolder
		{
			private readonly UltraGrid _grid;

			internal SelectedRowsHolder(UltraGrid grid)
			{
				_grid = grid;
			}

			/// <summary>The selected rows in display order.</summary>
			public RowsCollection Rows => new RowsCollection(_grid.Rows.Where(r => r.Selected).ToList());
		}
	}

	public partial class RowsCollection : List<UltraGridRow>
	{
		public RowsCollection(IEnumerable<UltraGridRow> rows) : base(rows)
		{
		}
	}

	/// <summary>One grid row; ListObject is the row object of the bound list.</summary>
	public partial class UltraGridRow
	{
		private readonly UltraGrid _grid;
		private readonly DataGridViewRow _row;

		internal UltraGridRow(UltraGrid grid, DataGridViewRow row)
		{
			_grid = grid;
			_row = row;
		}

		public object ListObject => _row.DataBoundItem;

		public int Index => _row.Index;

		public bool Selected
		{
			get => _row.Selected;
			set => _row.Selected = value;
		}

		/// <summary>Activating a row makes its first visible cell the grid's current cell.</summary>
		public bool Activated
		{
			get => _grid.CurrentRow == _row;
			set
			{
				DataGridViewCell cell = _row.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
				if (value && cell != null)
				{
					_grid.CurrentCell = cell;
				}
			}
		}
	}

	public delegate void CellEventHandler(object sender, CellEventArgs e);

	public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);

	public class CellEventArgs : EventArgs
	{
		public CellEventArgs(UltraGridCell cell)
		{
			Cell = cell;
		}

		public UltraGridCell Cell { get; }
	}

	public class AfterSelectChangeEventArgs : EventArgs
	{
		public AfterSelectChangeEventArgs(Type type)
		{
			Type = type;
		}

		/// <summary>The kind of grid element whose selection changed.</summary>
		public Type Type { get; }
	}

	/// <summary>One grid cell; its value is written through to the bound row.</summary>
	public partial class UltraGridCell
	{
		private readonly DataGridViewCell _cell;

		internal UltraGridCell(DataGridViewCell cell)
		{
			_cell = cell;
			Column = new UltraGridColumn(cell.OwningColumn);
		}

		public UltraGridColumn Column { get; }

		/// <summary>The cell's value; a check box cell (bool column) not set yet reads unchecked.</summary>
		public object Value
		{
			get => _cell.Value ?? (_cell.ValueType == typeof(bool) || _cell.OwningColumn?.ValueType == typeof(bool) ? (object)false : null);
			set => _cell.Value = value;
		}
	}

	/// <summary>A grid column; Key is the bound property name.</summary>
	public partial class UltraGridColumn
	{
		private readonly DataGridViewColumn _column;

		internal UltraGridColumn(DataGridViewColumn column)
		{
			_column = column;
		}

		public string Key => string.IsNullOrEmpty(_column.DataPropertyName) ? _column.Name : _column.DataPropertyName;
	}

	/// <summary>The grid's scrolling area for rows.</summary>
	public partial class RowScrollRegion
	{
		private readonly UltraGrid _grid;

		internal RowScrollRegion(UltraGrid grid)
		{
			_grid = grid;
		}

		/// <summary>Scrolls only when the row is outside the displayed rows.</summary>
		public void ScrollRowIntoView(UltraGridRow row)
		{
			int first = _grid.FirstDisplayedScrollingRowIndex;
			int shown = _grid.DisplayedRowCount(false);
			if (row.Index >= 0 && (row.Index < first || row.Index >= first + shown))
			{
				_grid.FirstDisplayedScrollingRowIndex = row.Index;
			}
		}
	}
}

// Stand-in for Infragistics WinForms: the data grid, over a WinForms DataGridView.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A grid bound to a list; its rows carry the bound row objects.</summary>
	public class UltraGrid : DataGridView
	{
		public UltraGrid()
		{
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			Selected = new SelectedRowsHolder(this);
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

	public class RowsCollection : List<UltraGridRow>
	{
		public RowsCollection(IEnumerable<UltraGridRow> rows) : base(rows)
		{
		}
	}

	/// <summary>One grid row; ListObject is the row object of the bound list.</summary>
	public class UltraGridRow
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
}

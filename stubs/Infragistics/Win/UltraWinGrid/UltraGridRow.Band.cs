// Stand-in for Infragistics WinForms grids: a row's band (its columns) and its cells by column key.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridRow
	{
		/// <summary>The row's band: the grid's columns.</summary>
		public UltraGridBand Band => new UltraGridBand(_grid);

		/// <summary>The row's cells by column key (bound property name or column name).</summary>
		public RowCellsCollection Cells => new RowCellsCollection(_row);
	}

	public class UltraGridBand
	{
		internal UltraGridBand(DataGridView grid)
		{
			Columns = new BandColumnsCollection(grid);
		}

		public BandColumnsCollection Columns { get; }
	}

	public partial class BandColumnsCollection
	{
		private readonly DataGridView _grid;

		internal BandColumnsCollection(DataGridView grid)
		{
			_grid = grid;
		}

		/// <summary>All columns of the band, as objects (UltraGridColumn).</summary>
		public object[] All => this.Cast<object>().ToArray();

		public bool Exists(string key) => _grid.Columns.Cast<DataGridViewColumn>().Any(c => c.Name == key || c.DataPropertyName == key);
	}

	public class RowCellsCollection : IEnumerable<UltraGridCell>
	{
		private readonly DataGridViewRow _row;

		internal RowCellsCollection(DataGridViewRow row)
		{
			_row = row;
		}

		/// <summary>The cell of the column with this key; null when the grid has no such column.</summary>
		public UltraGridCell this[string key]
		{
			get
			{
				DataGridViewCell cell = _row.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.OwningColumn.Name == key || c.OwningColumn.DataPropertyName == key);
				return cell == null ? null : new UltraGridCell(cell);
			}
		}

		public IEnumerator<UltraGridCell> GetEnumerator() =>
			_row.Cells.Cast<DataGridViewCell>().Select(c => new UltraGridCell(c)).ToList().GetEnumerator();

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}
}

// Stand-in for Infragistics WinForms: the grid's double click on a row and its layout limits.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGrid
	{
		/// <summary>Raised when a data row (not a header) is double-clicked.</summary>
		public event DoubleClickRowEventHandler DoubleClickRow;

		protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
		{
			base.OnCellDoubleClick(e);
			if (e.RowIndex >= 0 && !base.Rows[e.RowIndex].IsNewRow)
				DoubleClickRow?.Invoke(this, new DoubleClickRowEventArgs(new UltraGridRow(this, base.Rows[e.RowIndex])));
		}
	}

	public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);

	public class DoubleClickRowEventArgs : EventArgs
	{
		public DoubleClickRowEventArgs(UltraGridRow row)
		{
			Row = row;
		}

		public UltraGridRow Row { get; }
	}

	/// <summary>Layout settings of a grid; the stand-in scrolls its rows in one region.</summary>
	public partial class UltraGridLayout
	{
		public int MaxColScrollRegions { get; set; }

		public int MaxRowScrollRegions { get; set; }
	}
}

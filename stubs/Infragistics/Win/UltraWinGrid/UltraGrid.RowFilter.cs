// Stand-in for Infragistics WinForms: the grid's row filter events and row helpers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Win.UltraWinGrid
{
	public enum RowScrollAction { First, Last, LineUp, LineDown }

	public enum RefreshRow { None, RefreshDisplay, FireInitializeRow, ReloadData }

	public delegate void AfterRowFilterChangedEventHandler(object sender, AfterRowFilterChangedEventArgs e);

	public class AfterRowFilterChangedEventArgs : EventArgs
	{
		public AfterRowFilterChangedEventArgs(UltraGridColumn column)
		{
			Column = column;
		}

		/// <summary>The column whose filter changed.</summary>
		public UltraGridColumn Column { get; }
	}

	public partial class UltraGrid
	{
		/// <summary>Raised after a column's row filter changed; the stand-in grid has no filter row, so nothing raises it.</summary>
		public event AfterRowFilterChangedEventHandler AfterRowFilterChanged;

		protected virtual void OnAfterRowFilterChanged(AfterRowFilterChangedEventArgs e) => AfterRowFilterChanged?.Invoke(this, e);
	}

	public partial class RowsCollection
	{
		/// <summary>The rows no filter hides and that are no group rows: all rows of the stand-in grid.</summary>
		public IEnumerable<UltraGridRow> GetFilteredInNonGroupByRows() => this.ToList();

		/// <summary>Shows the rows' current values again.</summary>
		public void Refresh(RefreshRow action)
		{
			this.FirstOrDefault()?.Grid.Invalidate();
		}
	}

	public partial class UltraGridRow
	{
		internal UltraGrid Grid => _grid;
	}

	public partial class RowScrollRegion
	{
		/// <summary>Scrolls to the first or last row.</summary>
		public void Scroll(RowScrollAction action)
		{
			int count = _grid.RowCount;
			if (count == 0)
				return;
			if (action == RowScrollAction.First)
				_grid.FirstDisplayedScrollingRowIndex = 0;
			else if (action == RowScrollAction.Last)
				_grid.FirstDisplayedScrollingRowIndex = count - 1;
		}
	}
}

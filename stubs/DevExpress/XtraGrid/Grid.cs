// Stand-in for DevExpress.XtraGrid (DevExpress WinForms suite): a grid control and its grid view over System.Windows.Forms.DataGridView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
	/// <summary>Shows DataSource through its MainView's columns.</summary>
	public class GridControl : DataGridView
	{
		private GridView _mainView;

		public GridControl()
		{
			AutoGenerateColumns = false;
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			RowHeadersVisible = false;
			SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			MultiSelect = false;
		}

		public GridView MainView
		{
			get => _mainView;
			set { _mainView = value; value?.Attach(this); }
		}
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public class GridColumn
	{
		internal DataGridViewTextBoxColumn Column { get; } = new DataGridViewTextBoxColumn();
		public string FieldName { get => Column.DataPropertyName; set { Column.DataPropertyName = value; Column.Name = value; } }
		public string Caption { get => Column.HeaderText; set => Column.HeaderText = value; }
		public bool Visible { get => Column.Visible; set => Column.Visible = value; }
		/// <summary>
		/// VisibleIndex is only stored in this stub and neither reorders nor hides the column. In
		/// DevExpress it sets the column's position, and -1 hides the column.
		/// </summary>
		public int VisibleIndex { get; set; }
	}

	public class GridColumnCollection : List<GridColumn>
	{
		internal event Action<GridColumn> Added;
		public new void Add(GridColumn column) { base.Add(column); Added?.Invoke(column); }
		public GridColumn ColumnByFieldName(string fieldName) => Find(c => c.FieldName == fieldName);
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public class CellValueChangedEventArgs : EventArgs
	{
		public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
		public int RowHandle { get; }
		public GridColumn Column { get; }
		public object Value { get; }
	}

	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
	public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

	public class OptionsBehavior { public bool Editable { get; set; } = true; }

	public class OptionsView
	{
		public bool ShowGroupPanel { get; set; } = true;
		public bool ColumnAutoWidth { get; set; } = true;
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public class RowStyleEventArgs : EventArgs
	{
		public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
		public int RowHandle { get; }
		public AppearanceObject Appearance { get; }
		/// <summary>
		/// HighPriority is never read in this stub. In DevExpress it makes the row appearance take
		/// precedence over column appearances.
		/// </summary>
		public bool HighPriority { get; set; }
	}

	public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

	/// <summary>The view of a grid: columns, focused row, editing events and row styles.</summary>
	public class GridView : Component
	{
		private GridControl _grid;

		public GridView() { Columns.Added += c => AddColumn(c); }

		public GridColumnCollection Columns { get; } = new GridColumnCollection();
		public OptionsBehavior OptionsBehavior { get; } = new OptionsBehavior();
		public OptionsView OptionsView { get; } = new OptionsView();
		public GridControl GridControl => _grid;

		public event CancelEventHandler ShowingEditor;
		public event BaseContainerValidateEditorEventHandler ValidatingEditor;
		public event CellValueChangedEventHandler CellValueChanged;
		public event RowStyleEventHandler RowStyle;
		public event KeyEventHandler KeyDown;

		/// <summary>Index of the focused data row, or -1 when none.</summary>
		public int FocusedRowHandle
		{
			// With no current cell this stub gives -1, whereas DevExpress gives
			// GridControl.InvalidRowHandle. In DevExpress, negative handles also stand for group
			// rows.
			get => _grid?.CurrentCell?.RowIndex ?? -1;
			set
			{
				if (_grid != null && value >= 0 && value < _grid.Rows.Count)
					_grid.CurrentCell = _grid.Rows[value].Cells[Math.Max(0, _grid.CurrentCell?.ColumnIndex ?? 0)];
			}
		}

		public object GetRow(int rowHandle) =>
			_grid != null && rowHandle >= 0 && rowHandle < _grid.Rows.Count ? _grid.Rows[rowHandle].DataBoundItem : null;

		public object GetFocusedRow() => GetRow(FocusedRowHandle);

		public void RefreshRow(int rowHandle)
		{
			if (_grid != null && rowHandle >= 0 && rowHandle < _grid.Rows.Count) _grid.InvalidateRow(rowHandle);
		}

		internal void Attach(GridControl grid)
		{
			_grid = grid;
			foreach (var c in Columns) AddColumn(c);
			grid.CellBeginEdit += (s, e) =>
			{
				var args = new CancelEventArgs(!OptionsBehavior.Editable);
				if (!args.Cancel) ShowingEditor?.Invoke(this, args);
				e.Cancel = args.Cancel;
			};
			grid.CellValidating += (s, e) =>
			{
				if (!grid.IsCurrentCellInEditMode) return;
				var args = new BaseContainerValidateEditorEventArgs(e.FormattedValue);
				ValidatingEditor?.Invoke(this, args);
				if (!args.Valid)
				{
					e.Cancel = true;
					if (!string.IsNullOrEmpty(args.ErrorText)) MessageBox.Show(grid, args.ErrorText);
				}
			};
			grid.CellValueChanged += (s, e) =>
			{
				if (e.RowIndex < 0) return;
				var column = Columns.Find(c => c.Column == grid.Columns[e.ColumnIndex]);
				CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, column, grid[e.ColumnIndex, e.RowIndex].Value));
			};
			grid.RowPrePaint += (s, e) =>
			{
				var appearance = new AppearanceObject();
				RowStyle?.Invoke(this, new RowStyleEventArgs(e.RowIndex, appearance));
				if (appearance.Options.UseForeColor) grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = appearance.ForeColor;
				if (appearance.Options.UseBackColor) grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = appearance.BackColor;
			};
			grid.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
			// In this stub, ColumnAutoWidth is read only here and when a column is added, so
			// changing it later has no effect. DevExpress applies the change at once.
			grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
		}

		private void AddColumn(GridColumn column)
		{
			if (_grid == null || _grid.Columns.Contains(column.Column)) return;
			_grid.Columns.Add(column.Column);
			if (OptionsView.ColumnAutoWidth) _grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
		}
	}
}

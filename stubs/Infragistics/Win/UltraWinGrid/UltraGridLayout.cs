// Stand-in for Infragistics WinForms grids: the display layout (bands, columns, overrides), value-list cells and their drop-down, over the DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Backs the layout, override and column objects with a DataGridView. Layout and override
	/// setters keep their own value and also set the matching DataGridView property. Column
	/// settings with no DataGridView counterpart live in a ColumnState kept in the column's Tag,
	/// which ColumnState.Of creates the first time it is asked. When a cell of a value-list column
	/// is clicked, BeforeCellListDropDown is raised first, and unless it is cancelled a
	/// ContextMenuStrip opens under the cell; choosing an item writes its DataValue into the cell.
	/// Cell formatting then shows the item text, gives empty button cells the header text, and
	/// applies the column's alignment and font.
	/// </summary>
	public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }

	public enum ColumnStyle { Default, Edit, DropDown, DropDownList, Button, CheckBox }

	public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }

	public enum AllowAddNew { Default, Yes, No, TemplateOnBottom, TemplateOnTop }

	public enum AllowColMoving { Default, NotAllowed, WithinBand, WithinGroup }

	public enum AllowColSwapping { Default, NotAllowed, WithinBand, WithinGroup }

	public enum AllowGroupMoving { Default, NotAllowed, WithinBand, WithinGroup }

	public enum AllowGroupSwapping { Default, NotAllowed, WithinBand, WithinGroup }

	public enum CellClickAction { Default, Edit, RowSelect, CellSelect, EditAndSelectText }

	public enum ColumnAutoSizeMode { Default, None, VisibleRows, SiblingRowsOnly, AllRowsInBand }

	public enum UltraGridAction { CloseDropdown, ExitEditMode, FirstRowInBand, LastRowInBand }

	public delegate void CancelableCellEventHandler(object sender, CancelableCellEventArgs e);

	public class CancelableCellEventArgs : CancelEventArgs
	{
		public CancelableCellEventArgs(UltraGridCell cell)
		{
			Cell = cell;
		}

		public UltraGridCell Cell { get; }
	}

	public partial class UltraGrid
	{
		private UltraGridLayout _layout;
		private ContextMenuStrip _dropDown;

		/// <summary>Raised before a value-list cell opens its list; cancelled, no list opens.</summary>
		public event CancelableCellEventHandler BeforeCellListDropDown;

		/// <summary>The grid's layout settings.</summary>
		public UltraGridLayout DisplayLayout => _layout ?? (_layout = new UltraGridLayout(this));

		/// <summary>Ends the cell edit and writes the current row to the bound list.</summary>
		public void UpdateData()
		{
			EndEdit();
			if (DataSource != null && BindingContext != null)
			{
				BindingContext[DataSource, DataMember ?? ""].EndCurrentEdit();
			}
		}

		/// <summary>Runs a grid action; true when it did something.</summary>
		public bool PerformAction(UltraGridAction action)
		{
			switch (action)
			{
				case UltraGridAction.CloseDropdown:
					if (_dropDown == null || !_dropDown.Visible)
						return false;
					_dropDown.Close();
					return true;
				case UltraGridAction.ExitEditMode:
					return EndEdit();
				default:
					// FirstRowInBand and LastRowInBand fall here and do nothing in this stub,
					// whereas Infragistics moves the active row to the first or last row of the
					// band.
					return false;
			}
		}

		protected override void OnCellClick(DataGridViewCellEventArgs e)
		{
			base.OnCellClick(e);
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			DataGridViewCell cell = base.Rows[e.RowIndex].Cells[e.ColumnIndex];
			ColumnState state = ColumnState.Of(Columns[e.ColumnIndex]);
			if (state.Style == ColumnStyle.Button)
			{
				ClickCellButton?.Invoke(this, new CellEventArgs(new UltraGridCell(cell)));
			}
			else if (state.ValueList != null && state.Activation != Activation.Disabled && !cell.ReadOnly)
			{
				var args = new CancelableCellEventArgs(new UltraGridCell(cell));
				BeforeCellListDropDown?.Invoke(this, args);
				if (!args.Cancel)
				{
					ShowValueList(cell, state.ValueList);
				}
			}
		}

		private void ShowValueList(DataGridViewCell cell, ValueList list)
		{
			_dropDown?.Dispose();
			_dropDown = new ContextMenuStrip();
			foreach (ValueListItem item in list.ValueListItems)
			{
				_dropDown.Items.Add(item.DisplayText, null, (s, a) => cell.Value = item.DataValue);
			}
			Rectangle bounds = GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false);
			_dropDown.Show(this, new Point(bounds.Left, bounds.Bottom));
		}

		/// <summary>Value-list cells show the item text of their value; alignment and font follow the column's cell appearance.</summary>
		protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
		{
			base.OnCellFormatting(e);
			if (e.ColumnIndex < 0 || !(Columns[e.ColumnIndex].Tag is ColumnState state))
				return;
			if (state.ValueList != null && e.Value != null)
			{
				ValueListItem item = state.ValueList.ValueListItems.FirstOrDefault(i => Equals(i.DataValue, e.Value));
				if (item != null)
				{
					e.Value = item.DisplayText;
					e.FormattingApplied = true;
				}
			}
			else if (state.Style == ColumnStyle.Button && (e.Value == null || e.Value == DBNull.Value))
			{
				e.Value = Columns[e.ColumnIndex].HeaderText;
				e.FormattingApplied = true;
			}
			e.CellStyle.Alignment = ToAlignment(state.CellAppearance.TextHAlign, e.CellStyle.Alignment);
			FontData font = state.CellAppearance.FontData;
			if (!string.IsNullOrEmpty(font.Name) || font.SizeInPoints > 0)
			{
				e.CellStyle.Font = new Font(font.Name ?? Font.Name, font.SizeInPoints > 0 ? font.SizeInPoints : Font.SizeInPoints);
			}
		}

		internal static DataGridViewContentAlignment ToAlignment(HAlign align, DataGridViewContentAlignment current)
		{
			switch (align)
			{
				case HAlign.Left: return DataGridViewContentAlignment.MiddleLeft;
				case HAlign.Center: return DataGridViewContentAlignment.MiddleCenter;
				case HAlign.Right: return DataGridViewContentAlignment.MiddleRight;
				default: return current;
			}
		}
	}

	/// <summary>What a column holds beyond the DataGridView column (kept in its Tag).</summary>
	internal class ColumnState
	{
		public ValueList ValueList;
		public ColumnStyle Style;
		public Activation Activation;
		public Appearance CellAppearance = new Appearance();
		public Appearance CellButtonAppearance = new Appearance();
		public Appearance HeaderAppearance = new Appearance();

		public static ColumnState Of(DataGridViewColumn column)
		{
			if (!(column.Tag is ColumnState state))
			{
				column.Tag = state = new ColumnState();
			}
			return state;
		}
	}

	/// <summary>The grid's layout: how columns fit, its bands and the settings that override its defaults.</summary>
	public partial class UltraGridLayout
	{
		private readonly UltraGrid _grid;
		private AutoFitStyle _autoFitStyle;

		internal UltraGridLayout(UltraGrid grid)
		{
			_grid = grid;
			Override = new UltraGridOverride(grid);
		}

		public AutoFitStyle AutoFitStyle
		{
			get => _autoFitStyle;
			set
			{
				_autoFitStyle = value;
				_grid.AutoSizeColumnsMode = value == AutoFitStyle.ResizeAllColumns ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
			}
		}

		/// <summary>The grid shows one band: the columns of its current list.</summary>
		public IList<UltraGridBand> Bands => new[] { new UltraGridBand(_grid) };

		public DefaultableBoolean CaptionVisible { get; set; }

		public UltraGridOverride Override { get; }
	}

	/// <summary>Settings of the whole grid; those the DataGridView has are applied to it.</summary>
	public class UltraGridOverride
	{
		private readonly UltraGrid _grid;
		private AllowAddNew _allowAddNew;
		private DefaultableBoolean _allowDelete;
		private DefaultableBoolean _allowUpdate;
		private AllowColMoving _allowColMoving;
		private CellClickAction _cellClickAction;

		internal UltraGridOverride(UltraGrid grid)
		{
			_grid = grid;
		}

		public AllowAddNew AllowAddNew
		{
			get => _allowAddNew;
			set { _allowAddNew = value; _grid.AllowUserToAddRows = value == AllowAddNew.Yes || value == AllowAddNew.TemplateOnBottom || value == AllowAddNew.TemplateOnTop; }
		}

		public DefaultableBoolean AllowDelete
		{
			get => _allowDelete;
			set { _allowDelete = value; _grid.AllowUserToDeleteRows = value == DefaultableBoolean.True; }
		}

		public DefaultableBoolean AllowUpdate
		{
			get => _allowUpdate;
			set { _allowUpdate = value; _grid.ReadOnly = value == DefaultableBoolean.False; }
		}

		public AllowColMoving AllowColMoving
		{
			get => _allowColMoving;
			set { _allowColMoving = value; _grid.AllowUserToOrderColumns = value != AllowColMoving.NotAllowed; }
		}

		public CellClickAction CellClickAction
		{
			get => _cellClickAction;
			set { _cellClickAction = value; _grid.SelectionMode = value == CellClickAction.RowSelect ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect; }
		}

		/// <summary>
		/// This setting and the five below it are only stored and never reach the DataGridView in
		/// this stub, unlike the Infragistics grid, where they change what the user can do.
		/// </summary>
		public AllowColSwapping AllowColSwapping { get; set; }

		public DefaultableBoolean AllowGroupBy { get; set; }

		public AllowGroupMoving AllowGroupMoving { get; set; }

		public AllowGroupSwapping AllowGroupSwapping { get; set; }

		public DefaultableBoolean AllowRowFiltering { get; set; }

		public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
	}

	public partial class BandColumnsCollection : IEnumerable<UltraGridColumn>
	{
		/// <summary>The column with this key; null when the grid has no such column.</summary>
		public UltraGridColumn this[string key]
		{
			get
			{
				DataGridViewColumn column = _grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.DataPropertyName == key || c.Name == key);
				return column == null ? null : new UltraGridColumn(column);
			}
		}

		/// <summary>Adds an unbound column with this key.</summary>
		public UltraGridColumn Add(string key)
		{
			var column = new DataGridViewTextBoxColumn { Name = key, HeaderText = key };
			_grid.Columns.Add(column);
			return new UltraGridColumn(column);
		}

		public IEnumerator<UltraGridColumn> GetEnumerator() =>
			_grid.Columns.Cast<DataGridViewColumn>().Select(c => new UltraGridColumn(c)).ToList().GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public partial class UltraGridColumn
	{
		public bool Hidden
		{
			get => !_column.Visible;
			set => _column.Visible = !value;
		}

		public ColumnHeader Header => new ColumnHeader(_column);

		public Appearance CellAppearance => ColumnState.Of(_column).CellAppearance;

		public Appearance CellButtonAppearance => ColumnState.Of(_column).CellButtonAppearance;

		/// <summary>The width; in a grid whose columns fill it, the column's share of the width.</summary>
		public int Width
		{
			get => _column.Width;
			set
			{
				_column.FillWeight = Math.Max(1, value);
				if (_column.InheritedAutoSizeMode != DataGridViewAutoSizeColumnMode.Fill)
				{
					_column.Width = Math.Max(_column.MinimumWidth, value);
				}
			}
		}

		/// <summary>The values a cell offers; cells show the item text of their value.</summary>
		public ValueList ValueList
		{
			get => ColumnState.Of(_column).ValueList;
			set { ColumnState.Of(_column).ValueList = value; _column.DataGridView?.InvalidateColumn(_column.Index); }
		}

		public ColumnStyle Style
		{
			get => ColumnState.Of(_column).Style;
			set => ColumnState.Of(_column).Style = value;
		}

		/// <summary>Disabled and NoEdit cells can't be edited.</summary>
		public Activation CellActivation
		{
			get => ColumnState.Of(_column).Activation;
			set
			{
				ColumnState.Of(_column).Activation = value;
				_column.ReadOnly = value == Activation.Disabled || value == Activation.NoEdit;
			}
		}
	}

	public class ColumnHeader
	{
		private readonly DataGridViewColumn _column;

		internal ColumnHeader(DataGridViewColumn column)
		{
			_column = column;
		}

		public string Caption
		{
			get => _column.HeaderText;
			set => _column.HeaderText = value;
		}

		/// <summary>The header's look; its TextHAlign aligns the header text.</summary>
		public Appearance Appearance
		{
			get
			{
				Appearance appearance = ColumnState.Of(_column).HeaderAppearance;
				appearance.Changed -= OnChanged;
				appearance.Changed += OnChanged;
				return appearance;
			}
		}

		private void OnChanged(object sender, EventArgs e)
		{
			_column.HeaderCell.Style.Alignment = UltraGrid.ToAlignment(((Appearance)sender).TextHAlign, _column.HeaderCell.Style.Alignment);
		}
	}

	public partial class UltraGridCell
	{
		/// <summary>The row of the cell.</summary>
		public UltraGridRow Row => new UltraGridRow((UltraGrid)_cell.DataGridView, _cell.OwningRow);

		/// <summary>Sets the value (the stand-in raises the same events either way).</summary>
		public void SetValue(object value, bool suppressEvents) => _cell.Value = value;
	}

	public partial class UltraGridRow
	{
		/// <summary>The value of the row's cell in the column with this key.</summary>
		public object GetCellValue(string key) => Cells[key]?.Value;
	}
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core.UI;

namespace TORLATIX.ValvaRia.CONTENT_EDITORS
{
    /// <summary>
    /// The editor of one catalog table: a caption over a grid of the table's rows that are not marked
    /// deleted (all with ShowDeleted), narrowed by Requery's filter (e.g. the selected parent's rows).
    /// Deleting a row marks it deleted; New adds a row with a new key and the DefaultValues (its parent),
    /// while each of them is known.
    /// </summary>
    public class CatalogEditor : UserControl
    {
        /// <summary>Position of PX_Column_ID in the PARAMX table.</summary>
        public const int PX_COLUMN_ID = 2;

        private readonly Label _caption = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        private readonly Button _new = new Button { Name = "buttonNew", Text = "+", Dock = DockStyle.Right, Width = 24, FlatStyle = FlatStyle.Flat };
        private CatalogDataSet _data;
        private DataView _view;
        private string _filter;
        private bool _showDeleted;

        public CatalogEditor()
        {
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                SelectionMode = DataGridViewSelectionMode.RowHeaderSelect,
                BackgroundColor = SystemColors.Window,
                RowHeadersWidth = 24,
                AllowUserToAddRows = false,
            };
            var bar = new Panel { Dock = DockStyle.Top, Height = 22 };
            bar.Controls.Add(_caption);
            bar.Controls.Add(_new);
            Controls.Add(Grid);
            Controls.Add(bar);
            _new.Click += (s, e) => AddRow();
            Grid.CurrentCellChanged += (s, e) => CurrentRowChanged?.Invoke(this, EventArgs.Empty);
            Grid.UserDeletingRow += Grid_UserDeletingRow;
            Grid.CellFormatting += Grid_CellFormatting;
            Grid.DataError += (s, e) => e.ThrowException = false;
        }

        public DataGridView Grid { get; }

        public string Caption { get => _caption.Text; set => _caption.Text = value; }

        public DataTable Table => _view?.Table;

        /// <summary>The table's columns in their order (a column's position is its index here).</summary>
        public List<CatalogColumn> Columns { get; } = new List<CatalogColumn>();

        /// <summary>Values a new row takes (besides its new key), e.g. the selected parent's key.</summary>
        public Dictionary<string, object> DefaultValues { get; } = new Dictionary<string, object>();

        public event EventHandler CurrentRowChanged;

        /// <summary>The row of the grid's current cell; null on the new row or an empty grid.</summary>
        public DataRow CurrentRow => (Grid.CurrentRow?.DataBoundItem as DataRowView)?.Row is DataRow row && row.RowState != DataRowState.Detached ? row : null;

        public bool ShowDeleted
        {
            get => _showDeleted;
            set { _showDeleted = value; Requery(_filter); }
        }

        /// <summary>Shows the table of the data set; keys, references and the deleted mark are not shown.</summary>
        public void Bind(CatalogDataSet data, string table, string caption)
        {
            _data = data;
            _view = new DataView(data.Tables[table]);
            Caption = caption;
            Columns.Clear();
            Grid.Columns.Clear();
            foreach (DataColumn column in _view.Table.Columns)
            {
                var catalogColumn = new CatalogColumn(this, column.ColumnName, column.ColumnName.Substring(column.ColumnName.IndexOf('_') + 1))
                {
                    Visible = column.DataType != typeof(Guid) && !column.ColumnName.EndsWith("_Deleted", StringComparison.Ordinal),
                };
                Columns.Add(catalogColumn);
                Grid.Columns.Add(catalogColumn.CreateGridColumn(column.DataType));
            }
            // The grid follows the filter's changes only with its window made (Mono's grid binds its rows again on
            // making it, at a position of the list from before the change), also on a tab not shown yet.
            _ = Grid.Handle;
            Grid.DataSource = _view;
            Requery(null);
        }

        /// <summary>Shows the rows the filter selects (all with null); rows marked deleted only with ShowDeleted.</summary>
        public void Requery(string filter)
        {
            _filter = filter;
            if (_view == null)
                return;
            string deleted = _view.Table.Columns[0].ColumnName.Replace("_PK", "_Deleted");
            var parts = new List<string>();
            if (!string.IsNullOrEmpty(filter))
                parts.Add("(" + filter + ")");
            if (!_showDeleted && _view.Table.Columns.Contains(deleted))
                parts.Add($"({deleted} Is Null)");
            _view.RowFilter = string.Join(" AND ", parts);
            CurrentRowChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void ReplaceGridColumn(CatalogColumn column)
        {
            int index = Columns.IndexOf(column);
            if (index < 0 || index >= Grid.Columns.Count)
                return;
            Grid.Columns.RemoveAt(index);
            Grid.Columns.Insert(index, column.CreateGridColumn(_view.Table.Columns[index].DataType));
        }

        /// <summary>Adds a row with a new key and the DefaultValues and makes it the current one; none while a parent is not chosen.</summary>
        public DataRow AddRow()
        {
            if (Table == null || DefaultValues.Values.Any(v => v == DBNull.Value))
                return null;
            DataRow row = Table.NewRow();
            row[0] = Guid.NewGuid();
            foreach (var value in DefaultValues)
                row[value.Key] = value.Value;
            Table.Rows.Add(row);
            foreach (DataGridViewRow gridRow in Grid.Rows)
                if ((gridRow.DataBoundItem as DataRowView)?.Row == row)
                    Grid.CurrentCell = gridRow.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible) ?? gridRow.Cells[0];
            return row;
        }

        private void Grid_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if ((e.Row.DataBoundItem as DataRowView)?.Row is DataRow row && row.Table.Columns.Contains(row.Table.Columns[0].ColumnName.Replace("_PK", "_Deleted")))
            {
                e.Cancel = true;
                _data.MarkDeleted(row);
                Requery(_filter);
            }
        }

        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex < Columns.Count && Columns[e.ColumnIndex].Input.BitMaskExpanded && e.Value is long mask && mask != 0)
            {
                e.Value = string.Join(" | ", Enumerable.Range(0, 63).Where(bit => (mask & (1L << bit)) != 0).Select(bit => (1L << bit).ToString()));
                e.FormattingApplied = true;
            }
        }
    }

    /// <summary>A column of a catalog table editor: its grid column, its choices and its input.</summary>
    public class CatalogColumn
    {
        private readonly CatalogEditor _editor;
        private List<AdvancedItem> _listItems;
        private bool _visible = true;

        public CatalogColumn(CatalogEditor editor, string key, string caption)
        {
            _editor = editor;
            Key = key;
            Caption = caption;
            Input = new CatalogColumnInput(this);
        }

        public string Key { get; }

        public string Caption { get; }

        public CatalogColumnInput Input { get; }

        public bool Visible
        {
            get => _visible;
            set { _visible = value; if (_editor.Grid.Columns.Contains(Key)) _editor.Grid.Columns[Key].Visible = value; }
        }

        /// <summary>The values the column offers to choose from (null: free input).</summary>
        public List<AdvancedItem> ListItems
        {
            get => _listItems;
            set { _listItems = value; _editor.ReplaceGridColumn(this); }
        }

        internal DataGridViewColumn CreateGridColumn(Type dataType)
        {
            DataGridViewColumn column;
            if (_listItems != null)
                column = new DataGridViewComboBoxColumn { DataSource = _listItems.ToList(), DisplayMember = nameof(AdvancedItem.Display), ValueMember = nameof(AdvancedItem.Value), FlatStyle = FlatStyle.Flat };
            else if (dataType == typeof(bool))
                column = new DataGridViewCheckBoxColumn();
            else
                column = new DataGridViewTextBoxColumn();
            column.Name = Key;
            column.DataPropertyName = Key;
            column.HeaderText = Caption;
            column.Visible = _visible;
            return column;
        }

        internal void Refresh() => _editor.Grid.InvalidateColumn(_editor.Columns.IndexOf(this));
    }

    /// <summary>How a column takes its input: a bit mask shown as its single flags when expanded.</summary>
    public class CatalogColumnInput
    {
        private readonly CatalogColumn _column;

        public CatalogColumnInput(CatalogColumn column)
        {
            _column = column;
        }

        public bool BitMaskExpanded { get; private set; }

        public void ExpandBitMask(bool expand)
        {
            BitMaskExpanded = expand;
            _column.Refresh();
        }
    }
}

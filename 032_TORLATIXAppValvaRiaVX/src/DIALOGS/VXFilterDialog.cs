/*
 * Edits one list filter using a drop-down of existing filters from VXFilterDialogService, a
 * condition editor and a list box bound to Conditions. Picking a filter in the drop-down loads its
 * name, conditions and AND/OR choice. Add and Remove change Conditions, and the bound list box
 * follows. Count and OK both build a VXFilterQueryDefinition from the current conditions through
 * BuildQuery. Count only shows how many records it matches, while OK keeps it in QueryDefinition
 * and closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database.Filter;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    /// <summary>
    /// The list filter of one kind of objects (sections, laterals or nodes): a filter of the list
    /// to start from, its conditions (column, compare operator, value) joined by AND or OR, and its
    /// name. OK gives the filter built from the conditions (QueryDefinition); no condition means
    /// no filter.
    /// </summary>
    public class VXFilterDialog : Form
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.VXFilterDialog";

        private readonly VxFilter _filter;
        private readonly SewerItemType _type;
        /// <summary>
        /// The active list's kind code; "NOD" marks a node query in BuildQuery, and it is passed on
        /// to the record count.
        /// </summary>
        private readonly string _activeSecLatNod;
        /// <summary>
        /// Kept so ShowQuery can match a stored condition's bound column to a listed column.
        /// </summary>
        private readonly List<SearchColumn> _columns;
        private readonly ComboBox _queries = new ComboBox { Name = "ComboQueries", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 12), Width = 300 };
        private readonly TextBox _name = new TextBox { Name = "TextName", Location = new Point(320, 12), Width = 200 };
        private readonly ComboBox _column = new ComboBox { Name = "ComboColumn", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 48), Width = 200 };
        private readonly ComboBox _operator = new ComboBox { Name = "ComboOperator", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(218, 48), Width = 120 };
        private readonly TextBox _value = new TextBox { Name = "TextValue", Location = new Point(344, 48), Width = 176 };
        /// <summary>
        /// Bound to Conditions in the constructor, so adding or removing a condition updates the
        /// list without touching it directly.
        /// </summary>
        private readonly ListBox _list = new ListBox { Name = "ListConditions", Location = new Point(12, 84), Size = new Size(420, 150), FormattingEnabled = true };
        /// <summary>
        /// AND starts checked, so a new filter joins its conditions with AND unless the user picks
        /// OR.
        /// </summary>
        private readonly RadioButton _and = new RadioButton { Name = "RadioAnd", Text = "AND", Checked = true, Location = new Point(12, 242), Width = 64 };
        private readonly RadioButton _or = new RadioButton { Name = "RadioOr", Text = "OR", Location = new Point(80, 242), Width = 64 };
        private readonly Label _count = new Label { Name = "LabelCount", Location = new Point(250, 246), AutoSize = true };

        public VXFilterDialog(VxFilter filter, SewerItemType type, string activeSecLatNod)
        {
            _filter = filter;
            _type = type;
            _activeSecLatNod = activeSecLatNod;
            Text = Translation.Txt(CLASS_NAME, "Title", "Filter");
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(532, 320);

            // The columns of the kind's table (the active tab's), which the conditions test.
            _columns = new LOGIC.SearchAndReplace().LoadColumns(false).ToList();
            _column.DisplayMember = nameof(SearchColumn.ColumnName);
            _column.DataSource = _columns;
            // The operators depend on the chosen column's data type, so they are refilled whenever
            // the column changes.
            _column.SelectedIndexChanged += (sender, e) => FillOperators();
            // The handler is attached only after DataSource is set, so the operators for the first
            // column are filled here.
            FillOperators();
            _list.DataSource = Conditions;
            _list.Format += (sender, e) => e.Value = Describe((VxFilterGridItem)e.ListItem);
            _queries.DisplayMember = nameof(VXFilterQueryDefinition.Name);
            // The filters offered come from the given filter and kind; the first one, if any, is
            // shown right away below.
            _queries.DataSource = VXFilterDialogService.PrepareListFromFilter(filter, type).ToList();
            _queries.SelectedIndexChanged += (sender, e) => ShowQuery(_queries.SelectedItem as VXFilterQueryDefinition);
            ShowQuery(_queries.SelectedItem as VXFilterQueryDefinition);

            Controls.AddRange(new Control[] { _queries, _name, _column, _operator, _value, _list, _and, _or, _count });
            AddButton("ButtonAdd", Translation.Txt(CLASS_NAME, "Add", "Add"), new Point(440, 84), (sender, e) => AddCondition());
            AddButton("ButtonRemove", Translation.Txt(CLASS_NAME, "Remove", "Remove"), new Point(440, 118), (sender, e) =>
            {
                // Only Conditions is changed; the bound list box drops the row by itself.
                if (_list.SelectedItem is VxFilterGridItem item)
                    Conditions.Remove(item);
            });
            AddButton("ButtonCount", Translation.Txt(CLASS_NAME, "Count", "Count"), new Point(160, 240), (sender, e) =>
                _count.Text = Translation.Txt(CLASS_NAME, "Matching", "{0} matching", VXFilterDialogService.GetMatchingRecordCount(_filter, BuildQuery(), _activeSecLatNod)));
            AcceptButton = AddButton("ButtonOK", "OK", new Point(352, 282), (sender, e) =>
            {
                // QueryDefinition is set only on this path; cancelling leaves it null.
                QueryDefinition = BuildQuery();
                DialogResult = DialogResult.OK;
            });
            CancelButton = AddButton("ButtonCancel", Translation.Txt(CLASS_NAME, "Cancel", "Cancel"), new Point(440, 282), (sender, e) => DialogResult = DialogResult.Cancel);
        }

        /// <summary>The conditions of the filter, in the order they are joined.</summary>
        public BindingList<VxFilterGridItem> Conditions { get; } = new BindingList<VxFilterGridItem>();

        /// <summary>The name the filter is listed and stored under.</summary>
        public string FilterName
        {
            get => _name.Text;
            set => _name.Text = value;
        }

        /// <summary>The filter OK built; null while the dialog was not confirmed.</summary>
        public VXFilterQueryDefinition QueryDefinition { get; private set; }

        private Button AddButton(string name, string text, Point location, EventHandler click)
        {
            var button = new Button { Name = name, Text = text, Location = location, Size = new Size(80, 26) };
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        private void FillOperators()
        {
            var column = _column.SelectedItem as SearchColumn;
            // A missing column passes a null data type on to the service.
            _operator.DataSource = VXFilterDialogService.GetOperatorsForColumn(column?.DataType, true).ToList();
            _operator.DisplayMember = "Value";
            // The items show their Value and give their Key as SelectedValue, which AddCondition
            // reads as the compare operator.
            _operator.ValueMember = "Key";
        }

        private void AddCondition()
        {
            // A condition needs a column and an operator; its value may be empty.
            if (!(_column.SelectedItem is SearchColumn column) || _operator.SelectedValue == null)
                return;
            Conditions.Add(new VxFilterGridItem { SearchFieldColumn = column, CompareOperator = (string)_operator.SelectedValue, FilterValue = _value.Text });
            _value.Text = string.Empty;
        }

        /// <summary>Shows a listed filter's name, conditions and logic operator.</summary>
        private void ShowQuery(VXFilterQueryDefinition query)
        {
            // Cleared first so picking another filter replaces the conditions rather than adding
            // to them. A null filter leaves the list empty, and the name box keeps its text.
            Conditions.Clear();
            if (query == null)
                return;
            FilterName = query.Name;
            foreach (VXFilterQueryCondition condition in query.Conditions ?? new List<VXFilterQueryCondition>())
            {
                // A stored condition whose column is not among this dialog's columns is dropped.
                SearchColumn column = _columns.FirstOrDefault(c => c.BoundColumn == condition.Column);
                if (column != null)
                    Conditions.Add(new VxFilterGridItem { SearchFieldColumn = column, CompareOperator = condition.Operator, FilterValue = condition.Value });
            }
            // The first condition's logic operator decides, case-insensitively, so "or" selects
            // OR; no conditions, or any other value, selects AND.
            bool or = string.Equals(query.Conditions?.FirstOrDefault()?.LogicOperator, "OR", StringComparison.OrdinalIgnoreCase);
            _or.Checked = or;
            _and.Checked = !or;
        }

        private VXFilterQueryDefinition BuildQuery()
        {
            // The AND/OR choice applies to all the conditions.
            VXFilterQueryDefinition query = VXFilterDialogService.BuildQueryDefinition(Conditions, _or.Checked ? "OR" : "AND", false, _type);
            query.Name = FilterName;
            // Only the "NOD" kind marks the query as a node query.
            query.NodeQuery = _activeSecLatNod == "NOD";
            return query;
        }

        /// <summary>
        /// A missing column gives an empty name, so for example "= 5" is shown with only the
        /// operator and the value.
        /// </summary>
        private static string Describe(VxFilterGridItem item) =>
            item.SearchFieldColumn?.ColumnName + " " + item.CompareOperator + " " + item.FilterValue;
    }
}

/*
 * Lets the user collect search-and-replace entries and run them through SearchAndReplaceService,
 * whose model holds the entries. Add builds an entry from the chosen column and the two text
 * boxes, and puts it both in the service's model and in the list box; Remove takes it out of both.
 * OK asks the service which entries to run and how many values they touch, and asks the user to
 * confirm. It then runs the update, saves the options and sends update messages for the changed
 * keys.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    /// <summary>
    /// Search and replace over the active tab's objects and their inspections: the replacements
    /// (column, value searched for — empty: the empty values — and the new value). OK tells how
    /// many values would change and, confirmed, changes them; Updated is then their number.
    /// </summary>
    public class SearchAndReplaceDialog : Form
    {
        /// <summary>
        /// Key prefix under which Translation looks up this dialog's texts.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.SearchAndReplaceDialog";

        private readonly SearchAndReplaceService _service = new SearchAndReplaceService();
        /// <summary>
        /// A drop-down list only, so the user can pick a listed column but cannot type one that
        /// does not exist.
        /// </summary>
        private readonly ComboBox _column = new ComboBox { Name = "ComboColumn", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 12), Width = 200 };
        private readonly TextBox _search = new TextBox { Name = "TextSearch", Location = new Point(218, 12), Width = 140 };
        private readonly TextBox _replace = new TextBox { Name = "TextReplace", Location = new Point(364, 12), Width = 140 };
        private readonly ListBox _list = new ListBox { Name = "ListReplacements", Location = new Point(12, 48), Size = new Size(406, 150) };

        public SearchAndReplaceDialog()
        {
            Text = Translation.Txt(CLASS_NAME, "Title", "Search and replace");
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(516, 250);
            _column.DisplayMember = nameof(SearchColumn.ColumnName);
            _column.DataSource = _service.LoadColumns().ToList();
            // The list box is filled by hand rather than bound, so each item's text comes from
            // Describe when it is drawn.
            _list.Format += (sender, e) => e.Value = Describe((SearchAndReplaceItem)e.ListItem);
            Controls.AddRange(new Control[] { _column, _search, _replace, _list });
            AddButton("ButtonAdd", Translation.Txt(CLASS_NAME, "Add", "Add"), new Point(424, 48), (sender, e) => AddReplacement());
            AddButton("ButtonRemove", Translation.Txt(CLASS_NAME, "Remove", "Remove"), new Point(424, 82), (sender, e) =>
            {
                // The entry is removed from the model and from the list box because the two are
                // kept in step by hand; removing it from only one would make them disagree.
                if (_list.SelectedItem is SearchAndReplaceItem item)
                {
                    _service.Model.Replacements.Remove(item);
                    _list.Items.Remove(item);
                }
            });
            // Because OK is the AcceptButton, pressing Enter also runs Execute.
            AcceptButton = AddButton("ButtonOK", "OK", new Point(336, 212), (sender, e) => Execute());
            CancelButton = AddButton("ButtonCancel", Translation.Txt(CLASS_NAME, "Cancel", "Cancel"), new Point(424, 212), (sender, e) => DialogResult = DialogResult.Cancel);
        }

        /// <summary>The replacements the dialog runs.</summary>
        public SearchAndReplaceModel Model => _service.Model;

        /// <summary>The number of values OK changed.</summary>
        public int Updated { get; private set; }

        private Button AddButton(string name, string text, Point location, System.EventHandler click)
        {
            var button = new Button { Name = name, Text = text, Location = location, Size = new Size(80, 26) };
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        /// <summary>Adds the replacement of the chosen column, the searched and the new value.</summary>
        public void AddReplacement()
        {
            // Without a chosen column nothing is added, even if the text boxes hold values.
            if (!(_column.SelectedItem is SearchColumn column))
                return;
            _service.AddReplacement();
            // Relies on the service appending the new entry at the end of Replacements, so Last is
            // the entry just created.
            SearchAndReplaceItem item = _service.Model.Replacements.Last();
            item.Column = _service.GetSearchFieldColumn(column.BoundColumn);
            item.SearchValue = _search.Text;
            item.ReplaceValue = _replace.Text;
            _list.Items.Add(item);
            // Both boxes are cleared so the next entry starts empty.
            _search.Text = _replace.Text = string.Empty;
        }

        private void Execute()
        {
            var replacements = _service.GetReplacementsToExecute();
            // With nothing to run the dialog closes as cancelled and Updated stays 0.
            if (replacements.Count == 0)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            var (count, keys) = _service.CalculateItemsToReplace(replacements);
            // Answering No returns without setting DialogResult, so the dialog stays open and
            // nothing is changed.
            if (VXMessageBox.Show(this, Translation.Msg(CLASS_NAME, "Confirm", "{0} values will be replaced. Continue?", count), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            Updated = _service.ExecuteUpdateSql(replacements, null);
            _service.SaveCurrentOptions();
            // The messages are sent only after the update and the saved options, and only for the
            // keys the count step found.
            _service.SendUpdateMessages(keys, this);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// A missing column gives an empty name; for example, column Material, search '' and
        /// replace 'PVC' give "Material: '' → 'PVC'".
        /// </summary>
        private static string Describe(SearchAndReplaceItem item) =>
            item.Column?.ColumnName + ": '" + item.SearchValue + "' → '" + item.ReplaceValue + "'";
    }
}

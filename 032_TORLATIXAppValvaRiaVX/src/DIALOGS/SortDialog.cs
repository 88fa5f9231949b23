/*
 * Small modal dialog with a column drop-down and a descending check box. Both buttons close it
 * through their DialogResult, and the caller reads Column and Descending afterwards.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    /// <summary>
    /// Asks for the column of the active list its objects are sorted by, and the direction. OK
    /// gives the column (Column) and whether it is descending.
    /// </summary>
    public class SortDialog : Form
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.SortDialog";

        private readonly ComboBox _columns = new ComboBox { Name = "ComboColumn", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 12), Width = 260 };
        private readonly CheckBox _descending = new CheckBox { Name = "CheckDescending", Location = new Point(12, 44), AutoSize = true };

        public SortDialog(IEnumerable<GridColumnInfo> columns)
        {
            Text = Translation.Txt(CLASS_NAME, "Title", "Sort");
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(284, 112);
            _descending.Text = Translation.Txt(CLASS_NAME, "Descending", "Descending");
            _columns.DisplayMember = nameof(GridColumnInfo.Caption);
            // The columns are copied into a list because binding the drop-down needs a list, and
            // the caller's sequence is then enumerated only once.
            _columns.DataSource = columns.ToList();
            // Setting DialogResult on the buttons closes the modal dialog without a click handler.
            var ok = new Button { Name = "ButtonOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(108, 76), Size = new Size(80, 26) };
            var cancel = new Button { Name = "ButtonCancel", Text = Translation.Txt(CLASS_NAME, "Cancel", "Cancel"), DialogResult = DialogResult.Cancel, Location = new Point(192, 76), Size = new Size(80, 26) };
            Controls.AddRange(new Control[] { _columns, _descending, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The chosen column; null while the list has none.</summary>
        public GridColumnInfo Column
        {
            // The cast gives null when nothing is selected, for instance when the list is empty.
            get => _columns.SelectedItem as GridColumnInfo;
            set => _columns.SelectedItem = value;
        }

        public bool Descending
        {
            // Checked means descending; unchecked means ascending.
            get => _descending.Checked;
            set => _descending.Checked = value;
        }
    }
}

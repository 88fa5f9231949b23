/*
 * Builds a fixed-size dialog in code whose drop-down lists the given columns by caption. The
 * column matching the current grouping is preselected. GroupByData wraps the chosen column's bound
 * column in a new CustomGroupByData.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    /// <summary>
    /// The user's custom grouping: the column of the active list whose values group its objects.
    /// OK gives it as GroupByData.
    /// </summary>
    public class CustomGroupingForm : Form
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.CustomGroupingForm";

        private readonly ComboBox _columns = new ComboBox { Name = "ComboColumn", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 12), Width = 260 };

        public CustomGroupingForm(IEnumerable<GridColumnInfo> columns, CustomGroupByData current)
        {
            Text = Translation.Txt(CLASS_NAME, "Title", "Custom grouping");
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(284, 80);
            // The columns are read once into a list, which serves both as the drop-down's data
            // source and for finding the current column.
            List<GridColumnInfo> list = columns.ToList();
            _columns.DisplayMember = nameof(GridColumnInfo.Caption);
            _columns.DataSource = list;
            // If no column's bound column equals the current grouping's, the first column is
            // selected instead. With no columns nothing is selected, so GroupByData is null.
            _columns.SelectedItem = list.FirstOrDefault(c => c.BoundColumn == current?.Column) ?? list.FirstOrDefault();
            // The OK button closes the dialog through its own DialogResult, with no Click handler
            // and no check.
            var ok = new Button { Name = "ButtonOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(108, 44), Size = new Size(80, 26) };
            var cancel = new Button { Name = "ButtonCancel", Text = Translation.Txt(CLASS_NAME, "Cancel", "Cancel"), DialogResult = DialogResult.Cancel, Location = new Point(192, 44), Size = new Size(80, 26) };
            Controls.AddRange(new Control[] { _columns, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The grouping by the chosen column; null while the list has none.</summary>
        public CustomGroupByData GroupByData => _columns.SelectedItem is GridColumnInfo column ? new CustomGroupByData { Column = column.BoundColumn } : null;
    }
}

/*
 * Shows the given codes in a list and closes with OK on the OK button, on Enter or on a
 * double-click; SelectedCode then reads the chosen item's value, and gives null if the window was
 * closed another way or nothing was selected.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Standards.CodeCat;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Ui
{
    /// <summary>Asks which of the catalog's CleverScan codes the scan's observation takes.</summary>
    internal class AttachScanObservationCodeDialog : Form
    {
        private const string CLASS_NAME = "AttachScanObservationCodeDialog";
        private readonly ListBox _codes = new ListBox { Dock = DockStyle.Fill, Name = "Codes" };

        public AttachScanObservationCodeDialog(List<OpCode> codes)
        {
            Text = Translation.Txt(CLASS_NAME, "Caption", "Observation code of the scan");
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(360, 240);
            // Each code becomes a list item labelled with the code followed by its text.
            _codes.Items.AddRange(codes.Select(c => (object)new DIALOGS.ListBoxItem(c.Code, c.Code + " " + c.Text)).ToArray());
            var ok = new Button { Text = Translation.Txt(CLASS_NAME, "OK", "OK"), DialogResult = DialogResult.OK, Dock = DockStyle.Bottom, Name = "ButtonOK" };
            // Setting DialogResult closes the window even with nothing selected, so SelectedCode
            // can still be null after OK.
            _codes.DoubleClick += (s, e) => DialogResult = DialogResult.OK;
            // The list is added before the bottom-docked button so that the button keeps its strip
            // and the list fills the rest.
            Controls.Add(_codes);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        /// <summary>The chosen code; null when the window was closed without a choice.</summary>
        public string SelectedCode => DialogResult == DialogResult.OK ? (_codes.SelectedItem as DIALOGS.ListBoxItem)?.Value as string : null;
    }
}

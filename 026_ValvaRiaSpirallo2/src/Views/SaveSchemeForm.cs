/*
 * Shows a small fixed-size dialog that asks for a color scheme name, prefilled with the name
 * passed in. After the dialog closes, the caller reads the trimmed name from SchemeName and
 * decides what to do based on OK or Cancel.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace ValvaRia.Spirallo2.Views
{
    internal sealed class SaveSchemeForm : XtraForm
    {
        private readonly TextEdit _textEdit;

        /// <summary>
        /// Trims the editor's value, so "  Warm  " becomes "Warm". A null value gives an empty
        /// string, so callers should check for empty rather than null.
        /// </summary>
        public string SchemeName => _textEdit.EditValue?.ToString()?.Trim() ?? string.Empty;

        public SaveSchemeForm(string currentName)
        {
            Text = "Save Color Scheme";
            Size = new System.Drawing.Size(320, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MaximizeBox = false;
            MinimizeBox = false;

            _textEdit = new TextEdit
            {
                EditValue = currentName,
                Location = new System.Drawing.Point(12, 12),
                Size = new System.Drawing.Size(280, 28)
            };

            // Setting DialogResult on the button makes a click close the modal dialog with OK, so
            // no click handler is needed.
            var btnSave = new SimpleButton
            {
                Text = "Save",
                DialogResult = DialogResult.OK,
                Location = new System.Drawing.Point(130, 50),
                Size = new System.Drawing.Size(80, 28)
            };

            var btnCancel = new SimpleButton
            {
                Text = "Cancel",
                DialogResult = DialogResult.Cancel,
                Location = new System.Drawing.Point(216, 50),
                Size = new System.Drawing.Size(76, 28)
            };

            Controls.AddRange(new System.Windows.Forms.Control[] { _textEdit, btnSave, btnCancel });
            // Pressing Enter clicks Save, closing the dialog with OK.
            AcceptButton = btnSave;
        }
    }
}

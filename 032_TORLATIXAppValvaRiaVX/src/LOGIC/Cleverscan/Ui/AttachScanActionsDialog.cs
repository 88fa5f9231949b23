using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Ui
{
    /// <summary>
    /// Asks what to do with a scan for an inspection that already has one: make a new inspection,
    /// replace the scan keeping the observations, or replace it removing them (or cancel).
    /// </summary>
    internal class AttachScanActionsDialog : Form
    {
        public AttachScanActionsDialog()
        {
            Text = CsTranslations.ScanAlreadyAttachedToInspection;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new System.Drawing.Size(360, 130);
            var choices = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            choices.Controls.Add(Choice("CreateNewInspection", CsTranslations.CreateNewInspection, AttachScanDialogResult.CreateNewInspection));
            choices.Controls.Add(Choice("ReplaceKeepObservations", CsTranslations.ReplaceScanKeepObservations, AttachScanDialogResult.ReplaceExistingKeepObservations));
            choices.Controls.Add(Choice("ReplaceRemoveObservations", CsTranslations.ReplaceScanRemoveObservations, AttachScanDialogResult.ReplaceExistingRemoveObservations));
            Button cancel = Choice("Cancel", "Cancel", AttachScanDialogResult.Cancelled);
            choices.Controls.Add(cancel);
            CancelButton = cancel;
            Controls.Add(choices);
        }

        /// <summary>The choice made; Cancelled when the window is closed without one.</summary>
        public AttachScanDialogResult Result { get; private set; } = AttachScanDialogResult.Cancelled;

        private Button Choice(string name, string text, AttachScanDialogResult result)
        {
            var button = new Button { Name = name, Text = text, AutoSize = true };
            button.Click += (s, e) =>
            {
                Result = result;
                DialogResult = result == AttachScanDialogResult.Cancelled ? DialogResult.Cancel : DialogResult.OK;
            };
            return button;
        }
    }
}

using System;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Validation
{
    /// <summary>
    /// Checks of edits in the project grids before they are taken.
    /// </summary>
    internal static class ObjectEditValidation
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.ProjectView.Validation.ObjectEditValidation";

        /// <summary>
        /// A depth of a saved object changed: asks whether the invert levels are to be recalculated
        /// after the save (true), or the change is to be dropped (false). Without the dialog the last
        /// choice holds. The choice and "don't ask again" are handed to the callers' setters.
        /// </summary>
        public static bool ValidateDepthFieldChange(EditModelBase model, bool showDialog, bool lastChoice, string caption,
            Action<bool> storeChoice, Action<bool> storeRememberChoice)
        {
            if (!showDialog)
            {
                return lastChoice;
            }

            using (var form = new Form { Text = caption, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, Width = 420, Height = 170, MinimizeBox = false, MaximizeBox = false })
            {
                var text = new Label { Text = Translation.Msg(CLASS_NAME, "DepthChanged", "'{0}' has changed. Recalculate the invert levels after saving? (No keeps the old value.)", caption), Left = 12, Top = 12, Width = 380, Height = 40 };
                var remember = new CheckBox { Text = Translation.Txt(CLASS_NAME, "Remember", "Don't ask again"), Left = 12, Top = 60, Width = 200 };
                var yes = new Button { Text = Translation.Txt(CLASS_NAME, "Yes", "Yes"), DialogResult = DialogResult.Yes, Left = 220, Top = 95, Width = 80 };
                var no = new Button { Text = Translation.Txt(CLASS_NAME, "No", "No"), DialogResult = DialogResult.No, Left = 310, Top = 95, Width = 80 };
                form.Controls.AddRange(new Control[] { text, remember, yes, no });
                form.AcceptButton = yes;
                form.CancelButton = no;

                bool choice = form.ShowDialog() == DialogResult.Yes;
                storeChoice(choice);
                storeRememberChoice(remember.Checked);
                return choice;
            }
        }
    }
}

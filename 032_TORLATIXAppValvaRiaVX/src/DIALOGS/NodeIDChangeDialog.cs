using System;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    /// <summary>
    /// Asks what a changed node key in a section row means: the linked node is renamed, or a new
    /// node is made with the key (the old one stays as it is). The choice can be remembered; it is
    /// then used without asking unless the popup is to be shown always.
    /// </summary>
    public class NodeIDChangeDialog : Form
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.NodeIDChangeDialog";

        /// <summary>The setting under which a remembered choice is kept.</summary>
        public const string RememberedChoiceKey = "NodeIDChangeDialog_RememberedChoice";

        public enum NodeIDChangeDialogResult
        {
            Cancel,
            ModifyNodeID,
            CopyNode
        }

        private readonly CheckBox _remember;

        public NodeIDChangeDialogResult Result { get; private set; } = NodeIDChangeDialogResult.Cancel;

        public bool RememberChoice => _remember.Checked;

        public NodeIDChangeDialog()
        {
            Text = Translation.Txt(CLASS_NAME, "Title", "Node ID changed");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 150);

            var message = new Label
            {
                Text = Translation.Txt(CLASS_NAME, "Message", "The node ID was changed. Rename the linked node, or create a new node with this ID?"),
                Location = new Point(12, 12),
                Size = new Size(396, 48)
            };
            _remember = new CheckBox
            {
                Text = Translation.Txt(CLASS_NAME, "Remember", "Remember my choice"),
                Location = new Point(12, 66),
                AutoSize = true
            };
            Controls.Add(message);
            Controls.Add(_remember);
            AddButton(Translation.Txt(CLASS_NAME, "Modify", "Rename node"), NodeIDChangeDialogResult.ModifyNodeID, 12);
            AddButton(Translation.Txt(CLASS_NAME, "Copy", "New node"), NodeIDChangeDialogResult.CopyNode, 148);
            CancelButton = AddButton(Translation.Txt(CLASS_NAME, "Cancel", "Cancel"), NodeIDChangeDialogResult.Cancel, 284);
        }

        private Button AddButton(string text, NodeIDChangeDialogResult result, int left)
        {
            var button = new Button { Text = text, Location = new Point(left, 108), Size = new Size(124, 28) };
            button.Click += (sender, e) =>
            {
                Result = result;
                DialogResult = result == NodeIDChangeDialogResult.Cancel ? DialogResult.Cancel : DialogResult.OK;
            };
            Controls.Add(button);
            return button;
        }

        /// <summary>
        /// The choice for a changed node key: the remembered one (read through getSetting) unless
        /// alwaysShow, else the user's answer, which is stored through setSetting when it is to be
        /// remembered. A cancelled dialog is never remembered.
        /// </summary>
        public static NodeIDChangeDialogResult AskToChangeNodeID(IWin32Window owner, Action<string, string> setSetting, Func<string, string> getSetting, bool alwaysShow)
        {
            if (!alwaysShow
                && Enum.TryParse(getSetting(RememberedChoiceKey), out NodeIDChangeDialogResult remembered)
                && remembered != NodeIDChangeDialogResult.Cancel)
            {
                return remembered;
            }

            using (var dialog = new NodeIDChangeDialog())
            {
                dialog.ShowDialog(owner);
                if (dialog.RememberChoice && dialog.Result != NodeIDChangeDialogResult.Cancel)
                {
                    setSetting(RememberedChoiceKey, dialog.Result.ToString());
                }
                return dialog.Result;
            }
        }
    }
}

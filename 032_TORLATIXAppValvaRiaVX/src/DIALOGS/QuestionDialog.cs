/*
 * Builds a fixed-size question box with the question as a label, a combo box of answers, and OK
 * and Cancel buttons whose DialogResult closes the form. SelectedText reads the chosen entry's
 * text, or the typed text when no entry is selected.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    /// <summary>
    /// Asks a question whose answer is chosen from a list (the first entry to start with) or,
    /// where the answer may be free, typed in.
    /// </summary>
    public class QuestionDialog : Form
    {
        private const string CLASS_NAME = "QuestionDialog";
        private readonly ComboBox _answer;

        public QuestionDialog(string question, string caption, bool allowFreeText, List<ListBoxItem> answers)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new System.Drawing.Size(360, 110);
            // DropDownList limits the answer to the list entries, while DropDown also accepts
            // typed text.
            _answer = new ComboBox { Dock = DockStyle.Top, Name = "Answer", DropDownStyle = allowFreeText ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList };
            _answer.Items.AddRange(answers.ToArray());
            // Setting index 0 on an empty list would throw, so an empty list leaves nothing
            // selected.
            if (_answer.Items.Count > 0)
                _answer.SelectedIndex = 0;
            var ok = new Button { Text = Translation.Txt(CLASS_NAME, "OK", "OK"), DialogResult = DialogResult.OK, Dock = DockStyle.Right, Name = "ButtonOK" };
            var cancel = new Button { Text = Translation.Txt(CLASS_NAME, "Cancel", "Cancel"), DialogResult = DialogResult.Cancel, Dock = DockStyle.Right, Name = "ButtonCancel" };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(ok);
            // Controls added later dock first, so Cancel takes the right edge and OK sits to its
            // left.
            buttons.Controls.Add(cancel);
            Controls.Add(buttons);
            Controls.Add(_answer);
            // The label is added after the combo box, so it docks first and sits above it.
            Controls.Add(new Label { Dock = DockStyle.Top, Height = 40, Text = question, Name = "Question" });
            // The Enter key triggers OK and the Esc key triggers Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The answer: the chosen entry's text, or the typed text.</summary>
        public string SelectedText => (_answer.SelectedItem as ListBoxItem)?.Text ?? _answer.Text;
    }
}

using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
	/// <summary>
	/// Asks the user for one line of text.
	/// </summary>
	public class BaseInputBox : Form
	{
		private readonly Label _prompt = new Label { Dock = DockStyle.Top, Height = 40, Name = "Prompt" };
		private readonly TextBox _input = new TextBox { Dock = DockStyle.Top, Name = "Input" };

		public BaseInputBox()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ClientSize = new System.Drawing.Size(360, 110);
			var ok = new Button { Text = Translation.Txt("TORLATIX.Core.UI.BaseInputBox", "OK", "OK"), DialogResult = DialogResult.OK, Dock = DockStyle.Right, Name = "ButtonOK" };
			var cancel = new Button { Text = Translation.Txt("TORLATIX.Core.UI.BaseInputBox", "Cancel", "Cancel"), DialogResult = DialogResult.Cancel, Dock = DockStyle.Right, Name = "ButtonCancel" };
			var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
			buttons.Controls.Add(ok);
			buttons.Controls.Add(cancel);
			Controls.Add(buttons);
			Controls.Add(_input);
			Controls.Add(_prompt);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>The text the user entered.</summary>
		public string Input
		{
			get => _input.Text;
			set => _input.Text = value;
		}

		/// <summary>Shows prompt in a dialog titled caption, with the text defaultValue (and hint as the field's tip) to start from.</summary>
		public DialogResult ShowDialog(string prompt, string caption, string defaultValue, string hint)
		{
			_prompt.Text = prompt;
			Text = caption;
			Input = defaultValue ?? string.Empty;
			new ToolTip().SetToolTip(_input, hint ?? string.Empty);
			return ShowDialog();
		}
	}
}

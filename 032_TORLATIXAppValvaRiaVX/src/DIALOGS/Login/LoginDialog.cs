/*
 * Builds a fixed login dialog in code and exposes its fields through the ILoginDialogView
 * properties. ShowData fills every field from a LoginDialogModel. OK, and Enter through
 * AcceptButton, go through SetDialogResult, which keeps the dialog open until a user name is
 * given. Cancel closes it directly through its button's DialogResult.
 */
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS.Login
{
	/// <summary>
	/// The login of the program's user: the name (the local user of the workstation unless changed),
	/// a password and whether to remember the login. The local user needs no password.
	/// </summary>
	public class LoginDialog : Form, ILoginDialogView
	{
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.Login.LoginDialog";

		private readonly TextBox _userName = new TextBox { Dock = DockStyle.Top, Name = "UserName" };
		private readonly TextBox _password = new TextBox { Dock = DockStyle.Top, Name = "Password", UseSystemPasswordChar = true };
		private readonly CheckBox _rememberMe = new CheckBox { Dock = DockStyle.Top, Name = "RememberMe" };
		private readonly PictureBox _avatar = new PictureBox { Dock = DockStyle.Left, Width = 64, SizeMode = PictureBoxSizeMode.Zoom };

		public LoginDialog()
		{
			Text = Translation.Txt(CLASS_NAME, "Title", "Login");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ClientSize = new Size(380, 150);
			_rememberMe.Text = Translation.Txt(CLASS_NAME, "RememberMe", "Remember me");
			var ok = new Button { Text = Translation.Txt(CLASS_NAME, "OK", "OK"), Dock = DockStyle.Right, Name = "ButtonOK" };
			// OK sets no DialogResult of its own so that SetDialogResult can refuse it. Setting
			// the button's DialogResult would close the dialog before any check.
			ok.Click += (sender, e) => SetDialogResult(DialogResult.OK);
			var cancel = new Button { Text = Translation.Txt(CLASS_NAME, "Cancel", "Cancel"), DialogResult = DialogResult.Cancel, Dock = DockStyle.Right, Name = "ButtonCancel" };
			var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
			buttons.Controls.Add(ok);
			buttons.Controls.Add(cancel);
			var fields = new Panel { Dock = DockStyle.Fill };
			// Top-docked controls added later sit higher. Adding in reverse order therefore shows,
			// from the top: user name label, user name, password label, password, remember me.
			fields.Controls.Add(_rememberMe);
			fields.Controls.Add(_password);
			fields.Controls.Add(new Label { Text = Translation.Txt(CLASS_NAME, "Password", "Password"), Dock = DockStyle.Top, Height = 18 });
			fields.Controls.Add(_userName);
			fields.Controls.Add(new Label { Text = Translation.Txt(CLASS_NAME, "UserName", "User name"), Dock = DockStyle.Top, Height = 18 });
			Controls.Add(fields);
			Controls.Add(_avatar);
			// The buttons panel is added last, so it docks first and spans the full width at the
			// bottom. The avatar then takes the left edge and the fields fill the rest.
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public string UserName { get => _userName.Text; set => _userName.Text = value; }

		public string Password { get => _password.Text; set => _password.Text = value; }

		public bool RememberMe { get => _rememberMe.Checked; set => _rememberMe.Checked = value; }

		public Image AvatarImage { get => _avatar.Image; set => _avatar.Image = value; }

		/// <summary>OK needs a user name; without one the dialog stays open and says so.</summary>
		public void SetDialogResult(DialogResult result)
		{
			// A name made only of whitespace counts as missing. The password is never checked
			// here.
			if (result == DialogResult.OK && string.IsNullOrWhiteSpace(UserName))
			{
				DisplayMessage(Translation.Txt(CLASS_NAME, "UserNameMissing", "Please enter a user name."), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// Setting DialogResult on the shown modal form closes it with that result.
			DialogResult = result;
		}

		public void DisplayMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) =>
			VXMessageBox.Show(this, text, caption, buttons, icon);

		public void ShowData(LoginDialogModel model)
		{
			UserName = model.UserName;
			Password = model.Password;
			RememberMe = model.RememberMe;
			AvatarImage = model.AvatarImage;
		}
	}
}

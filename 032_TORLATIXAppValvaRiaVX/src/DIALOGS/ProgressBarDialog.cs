using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.Interfaces;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
	/// <summary>
	/// Runs a piece of work while showing its title, its text and a running bar: the work starts when
	/// the dialog is shown, off the window's thread, and the dialog closes when it ends (its post
	/// process then runs on the window's thread).
	/// </summary>
	public class ProgressBarDialog : Form
	{
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.ProgressBarDialog";

		private readonly IProgressBarDialogUser _user;

		public ProgressBarDialog(IProgressBarDialogUser user)
		{
			_user = user ?? throw new ArgumentNullException(nameof(user));
			Text = user.GetDialogTitle();
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(400, 80);
			Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Bottom, Height = 24 });
			Controls.Add(new Label { Text = user.GetLabelText(), Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
			// The work runs off the UI thread and its end comes back through this form: Mono's WinForms
			// synchronization context posts only to the process's first UI thread.
			Shown += (sender, e) => Task.Run(_user.PerformProcess).ContinueWith(work => BeginInvoke(new Action(() => Finish(work.Exception?.GetBaseException()))));
		}

		/// <summary>The error the work ended with; null when it ran through.</summary>
		public Exception Error { get; private set; }

		private void Finish(Exception error)
		{
			try
			{
				if (error != null)
					throw error;
				_user.PerformPostProcess();
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				Error = ex;
				VXMessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				DialogResult = DialogResult.Abort;
			}
			if (_user.ShowResultPopup && Error == null)
				VXMessageBox.Show(this, Translation.Txt(CLASS_NAME, "Done", "Done."), Text);
		}
	}

	/// <summary>A progress dialog's work given as an action, with its title and text.</summary>
	public class GenericProgressBarDialogHandler : IProgressBarDialogUser
	{
		public string Title { get; set; }

		public string Text { get; set; }

		public Action ProcessToPerform { get; set; }

		public bool ShowResultPopup { get; set; }

		public void PerformProcess() => ProcessToPerform?.Invoke();

		public void PerformPostProcess()
		{
		}

		public string GetDialogTitle() => Title;

		public string GetLabelText() => Text;
	}
}

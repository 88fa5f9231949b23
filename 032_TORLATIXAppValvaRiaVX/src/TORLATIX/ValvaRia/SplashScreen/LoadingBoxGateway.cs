using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.SplashScreen
{
	/// <summary>
	/// A small "please wait" box over a window while a long action runs. Shows nest: each Show needs
	/// its Close, and Close(true) closes the box whatever the count (used after errors).
	/// </summary>
	public static class LoadingBoxGateway
	{
		private static Form _form;
		private static Label _text;
		private static int _count;

		public static void Show(object owner, string text, int progressMax = 0)
		{
			_count++;
			if (_form == null || _form.IsDisposed)
			{
				_form = new Form
				{
					FormBorderStyle = FormBorderStyle.FixedToolWindow,
					ClientSize = new Size(320, 70),
					ShowInTaskbar = false,
					ControlBox = false,
				};
				_text = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
				_form.Controls.Add(_text);
				if (progressMax > 0)
					_form.Controls.Add(new ProgressBar { Dock = DockStyle.Bottom, Style = ProgressBarStyle.Marquee, Maximum = progressMax });
				var ownerForm = owner as Form;
				_form.StartPosition = ownerForm != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
				if (ownerForm != null && !ownerForm.IsDisposed)
				{
					_form.Location = new Point(ownerForm.Left + (ownerForm.Width - _form.Width) / 2, ownerForm.Top + (ownerForm.Height - _form.Height) / 2);
					_form.StartPosition = FormStartPosition.Manual;
					_form.Show(ownerForm);
				}
				else
				{
					_form.Show();
				}
			}
			_form.Text = text;
			_text.Text = text;
			_form.Refresh();
		}

		public static void Close() => Close(false);

		public static void Close(bool force)
		{
			// A caller on another thread (a timer's) closes the box on the thread that made it.
			Form form = _form;
			if (form != null && !form.IsDisposed && form.InvokeRequired)
			{
				form.BeginInvoke(new Action(() => Close(force)));
				return;
			}
			_count = force ? 0 : Math.Max(0, _count - 1);
			if (_count > 0 || _form == null)
				return;
			if (!_form.IsDisposed)
			{
				_form.Close();
				_form.Dispose();
			}
			_form = null;
		}
	}
}

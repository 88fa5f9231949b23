using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
	/// <summary>
	/// A message box for texts too long for the standard one (links, lists): the text sits in a
	/// scrollable read-only box the user can copy from, with an optional footer line below it.
	/// </summary>
	public static class LongTextMessageBox
	{
		public static DialogResult Show(string text, string caption, string footer, MessageBoxButtons buttons, IWin32Window owner, bool topMost)
		{
			Logs.Logger.Get("LongTextMessageBox", Logs.VXComponent.UI).Info("{0}: {1}", caption, text);
			using (var form = new Form())
			{
				form.Text = caption;
				form.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
				form.ClientSize = new Size(520, 300);
				form.MinimizeBox = false;
				form.MaximizeBox = false;
				form.ShowInTaskbar = owner == null;
				form.TopMost = topMost;

				var textBox = new TextBox
				{
					Multiline = true,
					ReadOnly = true,
					ScrollBars = ScrollBars.Both,
					WordWrap = true,
					Dock = DockStyle.Fill,
					Text = (text ?? string.Empty).Replace("\r\n", "\n").Replace("\n", "\r\n"),
				};
				var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
				foreach (var result in ButtonResults(buttons))
				{
					var button = new Button { Text = result.ToString(), DialogResult = result };
					bottom.Controls.Add(button);
					// The leftmost button (OK, Yes, Abort) is the default one.
					form.AcceptButton = button;
				}
				form.Controls.Add(textBox);
				if (!string.IsNullOrEmpty(footer))
					form.Controls.Add(new Label { Text = footer, Dock = DockStyle.Bottom, AutoSize = true });
				form.Controls.Add(bottom);
				return owner == null ? form.ShowDialog() : form.ShowDialog(owner);
			}
		}

		/// <summary>
		/// The buttons from right to left.
		/// </summary>
		private static DialogResult[] ButtonResults(MessageBoxButtons buttons)
		{
			switch (buttons)
			{
				case MessageBoxButtons.OKCancel: return new[] { DialogResult.Cancel, DialogResult.OK };
				case MessageBoxButtons.YesNo: return new[] { DialogResult.No, DialogResult.Yes };
				case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Cancel, DialogResult.No, DialogResult.Yes };
				case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Cancel, DialogResult.Retry };
				case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Ignore, DialogResult.Retry, DialogResult.Abort };
				default: return new[] { DialogResult.OK };
			}
		}
	}
}

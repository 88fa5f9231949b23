/*
 * Wraps MessageBox.Show so that every message is logged and gets an owner window. Every overload
 * funnels into the seven-parameter one. When a parameter is not given, the overloads pass a null
 * owner, Button1 as the default button, no icon and no options. That overload logs the caption and
 * text, takes the active form as owner when none is given, drops the owner for desktop-only or
 * service-notification options, and then calls the matching MessageBox.Show.
 */
using System.Windows.Forms;

namespace TORLATIX.Core.UI.MessageDialogs
{
	/// <summary>
	/// The program's message box: every text shown is also written to the UI log. With no owner
	/// given it is owned by the active form, so it stays in front of the program's windows.
	/// </summary>
	public static class VXMessageBox
	{
		/// <summary>
		/// With no caption an empty string is passed rather than null, so both the log call and the
		/// box receive a string.
		/// </summary>
		public static DialogResult Show(string text) =>
			Show(null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0);

		public static DialogResult Show(string text, string caption) =>
			Show(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0);

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) =>
			Show(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0);

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) =>
			Show(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0);

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) =>
			Show(null, text, caption, buttons, icon, defaultButton, 0);

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options) =>
			Show(null, text, caption, buttons, icon, defaultButton, options);

		/// <summary>The message owned by the window (null: the active form).</summary>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, IWin32Window owner) =>
			Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0);

		public static DialogResult Show(IWin32Window owner, string text) =>
			Show(owner, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0);

		public static DialogResult Show(IWin32Window owner, string text, string caption) =>
			Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0);

		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) =>
			Show(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0);

		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) =>
			Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0);

		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) =>
			Show(owner, text, caption, buttons, icon, defaultButton, 0);

		/// <summary>
		/// The options value 0 passed by the shorter overloads sets no flag, so only callers that
		/// pass options can reach the no-owner rule below.
		/// </summary>
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
		{
			// The entry is logged before the box opens, so it exists while the modal box waits for
			// the user.
			Logs.Logger.Get("VXMessageBox", Logs.VXComponent.UI).Info("{0}: {1}", caption, text);
			// Form.ActiveForm is null when no form of this application is active, and the box then
			// opens without an owner.
			owner = owner ?? Form.ActiveForm;
			// DefaultDesktopOnly/ServiceNotification boxes must not have an owner.
			if ((options & (MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.ServiceNotification)) != 0)
				owner = null;
			// The owner-taking MessageBox.Show overload is used only with a non-null owner.
			return owner == null
				? MessageBox.Show(text, caption, buttons, icon, defaultButton, options)
				: MessageBox.Show(owner, text, caption, buttons, icon, defaultButton, options);
		}
	}
}

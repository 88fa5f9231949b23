// Stand-in for DevExpress.XtraSplashScreen (DevExpress WinForms suite): splash forms shown and closed by SplashScreenManager.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraSplashScreen
{
	/// <summary>Base of splash forms: a borderless top-most form that takes commands from the manager.</summary>
	public class SplashScreen : XtraForm
	{
		public SplashScreen()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			TopMost = true;
		}

		public virtual void ProcessCommand(Enum cmd, object arg) { }
	}

	/// <summary>
	/// Shows one splash form at a time on the calling (UI) thread and keeps it painted; SendCommand hands
	/// commands to it.
	/// </summary>
	public class SplashScreenManager
	{
		private static SplashScreenManager _default;
		private SplashScreen _form;

		public static SplashScreenManager Default => _default;

		public bool IsSplashFormVisible => _form != null && !_form.IsDisposed && _form.Visible;

		public static void ShowForm(Type splashFormType) => ShowForm(null, splashFormType);

		public static void ShowForm(Form parentForm, Type splashFormType)
		{
			CloseForm();
			var form = (SplashScreen)Activator.CreateInstance(splashFormType);
			_default = new SplashScreenManager { _form = form };
			form.Show(parentForm);
			form.Refresh();
			Application.DoEvents();
		}

		public static void CloseForm() => CloseForm(false);

		public static void CloseForm(bool throwExceptionIfAlreadyClosed)
		{
			var manager = _default;
			if (manager?._form == null || manager._form.IsDisposed)
			{
				if (throwExceptionIfAlreadyClosed) throw new InvalidOperationException("Splash form is not shown.");
				return;
			}
			var form = manager._form;
			manager._form = null;
			if (form.InvokeRequired) form.BeginInvoke((Action)(() => { form.Close(); form.Dispose(); }));
			else { form.Close(); form.Dispose(); }
		}

		public void SendCommand(Enum cmd, object arg)
		{
			var form = _form;
			if (form == null || form.IsDisposed) return;
			if (form.InvokeRequired) form.BeginInvoke((Action)(() => form.ProcessCommand(cmd, arg)));
			else form.ProcessCommand(cmd, arg);
		}
	}
}

using System;
using System.Windows.Forms;

namespace TORLATIX.Core
{
	public static class ControlExtensions
	{
		/// <summary>Runs action on the control's thread: at once when called there, else through Invoke (waiting for it).</summary>
		public static void InvokeIf(this Control control, Action action)
		{
			if (control.InvokeRequired)
				control.Invoke(action);
			else
				action();
		}
	}
}

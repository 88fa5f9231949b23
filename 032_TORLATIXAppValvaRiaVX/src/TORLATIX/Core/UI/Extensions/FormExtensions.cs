using System;
using System.Windows.Forms;
using TORLATIX.ValvaRia.SplashScreen;

namespace TORLATIX.Core.UI.Extensions
{
	public static class FormExtensions
	{
		/// <summary>Runs a longer action with the wait cursor and a box showing caption over the form.</summary>
		public static void LongAction(this Form form, Action action, string caption)
		{
			Cursor previous = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			LoadingBoxGateway.Show(form, caption);
			try
			{
				action();
			}
			finally
			{
				LoadingBoxGateway.Close();
				Cursor.Current = previous;
			}
		}
	}
}

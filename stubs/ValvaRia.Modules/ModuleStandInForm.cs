// Stand-in for the modules of the larger program: the window every module stand-in opens in place of the module's own.
using System;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;

namespace ValvaRia.Modules
{
	/// <summary>
	/// Opens like the module's window would, tells the user that the module is not part of this
	/// program and closes again: ShowDialog answers Cancel, Show leaves no window behind.
	/// </summary>
	public class ModuleStandInForm : Form
	{
		protected ModuleStandInForm(string moduleName)
		{
			ModuleName = moduleName;
			Text = moduleName;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		public string ModuleName { get; }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			ModuleNotice.Show(ModuleName);
			if (Modal)
				DialogResult = DialogResult.Cancel;
			else
				BeginInvoke(new Action(Close));
		}
	}

	/// <summary>The message a module stand-in gives when it is asked to do its work.</summary>
	public static class ModuleNotice
	{
		public static void Show(string moduleName)
		{
			VXMessageBox.Show(
				Translation.Msg("ValvaRia.Modules.ModuleNotice", "ModuleNotPartOfProgram", "{0} is not part of this program.", moduleName),
				moduleName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}

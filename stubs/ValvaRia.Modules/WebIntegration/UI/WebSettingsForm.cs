// Stand-in for the web integration module: its settings window, of which the main window uses the backup and restore of the web settings.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.WebIntegration.UI
{
	public class WebSettingsForm : ModuleStandInForm
	{
		public WebSettingsForm()
			: base("ValvaRia Web settings")
		{
		}

		public void Backup()
		{
			ModuleNotice.Show(ModuleName);
		}

		public void Restore()
		{
			ModuleNotice.Show(ModuleName);
		}
	}
}

// Stand-in for the launcher's update module: updates of the global meta and user databases from the update server; none is reachable, so there is nothing to update.
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.ValvaRiaLauncher.DesktopUpdate.Updates
{
	public static class CheckForUpdate
	{
		public static void UpdateGlobalMeta(Form formForNotifications)
		{
		}

		public static void UpdateGlobalUser(Form formForNotifications)
		{
		}
	}
}

// Stand-in for the TeamViewer remote support module: starting the bundled TeamViewer client.
using ValvaRia.Modules;

namespace TORLATIX.Core.LOGIC.TeamViewer
{
	public class TeamViewerRunnerService
	{
		public void StartTeamViewer()
		{
			ModuleNotice.Show("TeamViewer remote support");
		}
	}
}

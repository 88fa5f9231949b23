// Stand-in for the web integration module: the web project download manager; no download ever runs here.
namespace TORLATIX.ValvaRia.WebIntegration
{
	public class DownloadManager
	{
		public static DownloadManager Instance { get; } = new DownloadManager();

		public bool DownloadProcessInProgress => false;

		/// <summary>Cancels the running downloads and logs out: there are none and no login.</summary>
		public void LogOut()
		{
		}
	}
}

// Stand-in for the web integration module: the web project upload manager; no upload ever runs here.
namespace TORLATIX.ValvaRia.WebIntegration
{
	public class UploadManager
	{
		public static UploadManager Instance { get; } = new UploadManager();

		public bool UploadProcessInProgress => false;

		/// <summary>Cancels the running uploads and logs out: there are none and no login.</summary>
		public void LogOut()
		{
		}
	}
}

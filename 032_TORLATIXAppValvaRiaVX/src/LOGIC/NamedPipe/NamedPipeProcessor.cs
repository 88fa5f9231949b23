using System.Threading;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.NamedPipe
{
	/// <summary>
	/// The named pipe other programs send the main window their commands through. Nothing in this
	/// program starts it, so stopping finds no server to stop.
	/// </summary>
	public static class NamedPipeProcessor
	{
		private static NamedPipeServer s_server;

		public static void StopServer()
		{
			Interlocked.Exchange(ref s_server, null)?.Stop();
		}
	}
}

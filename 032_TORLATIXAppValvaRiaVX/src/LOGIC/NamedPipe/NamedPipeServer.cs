using System.Threading;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.NamedPipe
{
	/// <summary>A named pipe server of the main window; Stop ends its waiting for clients.</summary>
	public class NamedPipeServer
	{
		private readonly CancellationTokenSource _stop = new CancellationTokenSource();

		public CancellationToken StopToken => _stop.Token;

		public void Stop() => _stop.Cancel();
	}
}

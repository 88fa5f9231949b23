using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.DataExchange.UI.Forms;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Integration
{
	/// <summary>
	/// Hands work to the merger (040), which runs as a program of its own and reports back; an import
	/// hands it the projects to merge. The merger is a Windows program and cannot be started here.
	/// </summary>
	public static class ExternalApplicationProxy
	{
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Integration.ExternalApplicationProxy";

		/// <summary>Starts the merger for an import's merge; gives the merged database, null when none was merged.</summary>
		public static string Initalize(ImportMergerParameters parameters, Action<string, string> reportProgress)
		{
			VXMessageBox.Show(Translation.Txt(CLASS_NAME, "MergerUnavailable", "The merger runs on Windows only; the projects were not merged."), "ValvaRia VX");
			return null;
		}

		/// <summary>
		/// Starts the program at executablePath with "--port N" and listens on 127.0.0.1:port for the
		/// lines it sends back (UTF-8, one a line). Each line goes to onMessage, on the caller's thread
		/// when that is a UI thread, with the source that ends the listening; it ends after the first
		/// message, or a few seconds after the program exited.
		/// </summary>
		public static void Initalize(string executablePath, int port, Action<string, CancellationTokenSource> onMessage)
		{
			var cts = new CancellationTokenSource();
			var listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			// Messages are handed to the caller's UI thread through a control made on it (Mono's
			// WinForms synchronization context posts to the first UI thread of the process only).
			Control ui = null;
			if (SynchronizationContext.Current is WindowsFormsSynchronizationContext)
			{
				ui = new Control();
				_ = ui.Handle;
			}
			cts.Token.Register(() =>
			{
				listener.Stop();
				if (ui != null && !ui.IsDisposed)
					ui.BeginInvoke((Action)ui.Dispose);
			});
			Task.Run(async () =>
			{
				try
				{
					while (!cts.IsCancellationRequested)
					{
						using (TcpClient client = await listener.AcceptTcpClientAsync())
						using (var reader = new StreamReader(client.GetStream(), Encoding.UTF8))
						{
							string line;
							while ((line = await reader.ReadLineAsync()) != null)
							{
								string message = line;
								if (ui != null)
									ui.Invoke((Action)(() => onMessage(message, cts)));
								else
									onMessage(message, cts);
							}
						}
						cts.Cancel();
					}
				}
				catch (Exception) when (cts.IsCancellationRequested)
				{
					// the listener was stopped
				}
			});

			try
			{
				Process process = Process.Start(new ProcessStartInfo(executablePath, "--port " + port) { UseShellExecute = false });
				process.EnableRaisingEvents = true;
				process.Exited += (sender, e) => cts.CancelAfter(TimeSpan.FromSeconds(5));
			}
			catch
			{
				cts.Cancel();
				throw;
			}
		}
	}
}

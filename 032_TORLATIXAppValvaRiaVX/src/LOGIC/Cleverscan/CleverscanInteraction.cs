namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
	/// <summary>
	/// The main window's link to a CleverScan scan that runs: the CleverScan runner
	/// (CleverScanRunnerService) sets it when it starts the scanner; closing the main window stops it.
	/// </summary>
	public static class CleverscanInteraction
	{
		/// <summary>The scan that runs; null while none does.</summary>
		public static System.Diagnostics.Process RunningScan { get; set; }

		public static void EnsureCleverScanStopped()
		{
			if (RunningScan != null && !RunningScan.HasExited)
				RunningScan.Kill();
		}

		public static void Dispose()
		{
			RunningScan?.Dispose();
			RunningScan = null;
		}
	}
}

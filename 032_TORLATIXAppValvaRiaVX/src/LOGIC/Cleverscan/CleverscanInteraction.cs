namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
	/// <summary>
	/// The main window's link to a CleverScan scan that runs: it is started by the CleverScan runner
	/// (CleverScanRunnerService), which this build does not hold yet, so no scan runs to stop.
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

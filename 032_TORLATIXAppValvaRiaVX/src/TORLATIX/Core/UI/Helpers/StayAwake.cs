using System;
using System.Runtime.InteropServices;

namespace TORLATIX.Core.UI.Helpers
{
	/// <summary>Lets Windows sleep again after the program kept it awake (the setting StayAwake); elsewhere nothing was kept.</summary>
	public static class StayAwake
	{
		private const uint ES_CONTINUOUS = 0x80000000;

		[DllImport("kernel32.dll")]
		private static extern uint SetThreadExecutionState(uint flags);

		public static void Stop() => Set(ES_CONTINUOUS);

		private static void Set(uint flags)
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				SetThreadExecutionState(flags);
		}
	}
}

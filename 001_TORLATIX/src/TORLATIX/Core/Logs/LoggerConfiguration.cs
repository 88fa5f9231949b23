using System;
using System.IO;

namespace TORLATIX.Core.Logs;

/// <summary>
/// Where the log files go and which entries are written. The static constructor sets the defaults,
/// so running it early (as the main program does) fixes the log folder before the first entry.
/// </summary>
public static class LoggerConfiguration
{
	static LoggerConfiguration()
	{
		var root = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
		if (string.IsNullOrEmpty(root))
			root = Path.GetTempPath();
		LogFolder = Path.Combine(root, "TORLATIX", "Logs");
		DebugEnabled = true;
	}

	public static string LogFolder { get; set; }

	/// <summary>
	/// Debug and Trace entries are written only while this is set.
	/// </summary>
	public static bool DebugEnabled { get; set; }
}

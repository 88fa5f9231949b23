/*
 * Counts module uses per run in one dictionary guarded by a single lock. Startup clears the
 * counts, notes the start time and sets the target file, and UseModule counts only while that file
 * is set. TearDown unsets the file before writing, so a second call writes nothing, then appends
 * one line per module, sorted by name and dated by the run's start.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TORLATIX.Core.Logs;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Monitoring
{
	/// <summary>
	/// Counts how often the program's modules are used in a run. Startup opens the run under the
	/// data root; TearDown adds the run's counts, one "date&lt;TAB&gt;module&lt;TAB&gt;count" line
	/// each, to ValvaRiaVX/Statistics/ModuleUsage.txt there.
	/// </summary>
	public static partial class VXMonitoringGateway
	{
		private static readonly object Sync = new object();
		private static readonly Dictionary<string, int> Usage = new Dictionary<string, int>();
		private static string _statisticsFile;
		private static DateTime _started;

		public static bool Active => _statisticsFile != null;

		public static void Startup(string rootFolder)
		{
			lock (Sync)
			{
				Usage.Clear();
				_started = DateTime.Now;
				// A null or empty root leaves the gateway inactive, so no uses are counted.
				_statisticsFile = string.IsNullOrEmpty(rootFolder) ? null : Path.Combine(rootFolder, "ValvaRiaVX", "Statistics", "ModuleUsage.txt");
			}
		}

		public static void UseModule(Enum module)
		{
			lock (Sync)
			{
				if (!Active)
					return;
				var key = module.ToString();
				// A missing key leaves count at 0, so the first use stores 1.
				Usage.TryGetValue(key, out var count);
				Usage[key] = count + 1;
			}
		}

		public static void TearDown()
		{
			lock (Sync)
			{
				if (!Active)
					return;
				var file = _statisticsFile;
				// Cleared before the empty check and the write, so the run ends even when nothing
				// is written.
				_statisticsFile = null;
				if (Usage.Count == 0)
					return;
				var date = _started.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
				var lines = Usage.OrderBy(u => u.Key).Select(u => date + "\t" + u.Key + "\t" + u.Value.ToString(CultureInfo.InvariantCulture));
				try
				{
					Directory.CreateDirectory(Path.GetDirectoryName(file));
					File.AppendAllLines(file, lines);
				}
				catch (IOException ex)
				{
					Logger.Get("VXMonitoringGateway", VXComponent.Productivity).Exception(ex, "Module usage not saved.");
				}
			}
		}
	}
}

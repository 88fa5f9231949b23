using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace TORLATIX.Core.LOGIC;

/// <summary>
/// Finds the installed .NET runtimes (through "dotnet --list-runtimes") and tells whether the
/// shared runtime and the ASP.NET Core runtime a helper program needs are there.
/// </summary>
public class NetFrameworkDetector
{
	public string DotNet8Url => "https://dotnet.microsoft.com/download/dotnet/8.0";

	public string DotNet8AspUrl => "https://dotnet.microsoft.com/download/dotnet/8.0";

	/// <summary>
	/// The result of a check: each flag is true when a runtime of at least the asked major version
	/// is installed.
	/// </summary>
	public class DetectionResult
	{
		public bool DotNet { get; set; }

		public bool AspDotNet { get; set; }
	}

	public DetectionResult CheckMinimumVersion(DotNetVersion version)
	{
		var runtimes = ListRuntimes();
		var minimum = (int)version;
		return new DetectionResult
		{
			DotNet = runtimes.Any(r => r.Name == "Microsoft.NETCore.App" && r.Major >= minimum),
			AspDotNet = runtimes.Any(r => r.Name == "Microsoft.AspNetCore.App" && r.Major >= minimum),
		};
	}

	/// <summary>
	/// Lines such as "Microsoft.NETCore.App 8.0.11 [/usr/share/dotnet/shared/Microsoft.NETCore.App]";
	/// no dotnet host means no runtime.
	/// </summary>
	protected virtual IList<(string Name, int Major)> ListRuntimes()
	{
		var result = new List<(string Name, int Major)>();
		string output;
		try
		{
			using (var process = Process.Start(new ProcessStartInfo("dotnet", "--list-runtimes")
			{
				UseShellExecute = false,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				CreateNoWindow = true,
			}))
			{
				output = process.StandardOutput.ReadToEnd();
				process.WaitForExit(10000);
			}
		}
		catch (Exception)
		{
			return result;
		}

		foreach (var line in output.Split('\n'))
		{
			var parts = line.Trim().Split(' ');
			if (parts.Length < 2)
				continue;
			var versionText = parts[1].Split('-')[0];
			if (Version.TryParse(versionText, out var parsed))
				result.Add((parts[0], parsed.Major));
		}
		return result;
	}
}

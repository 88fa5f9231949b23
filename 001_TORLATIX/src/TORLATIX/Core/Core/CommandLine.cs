using System;
using System.Collections.Generic;

namespace TORLATIX.Core.Core;

/// <summary>
/// The switches a program was started with. Switches start with '/' or '-' and are matched without
/// regard to case; a value follows after ':' or '=' or as the next argument
/// ("/LicenseActivationCode ABC-123"). Every other argument is start data (for example a project
/// file), and Process returns it so that starts with different data can be told apart.
/// </summary>
public static class CommandLine
{
	/// <summary>
	/// The program shows no main window (a run for background work).
	/// </summary>
	public static bool NoWindow { get; private set; }

	/// <summary>
	/// The program opens its data read-only.
	/// </summary>
	public static bool ViewerMode { get; private set; }

	/// <summary>
	/// A licence activation code handed over by the installer or the licence program; null when none.
	/// </summary>
	public static string LicenseActivationCode { get; private set; }

	/// <summary>
	/// The arguments that are not switches, in their order.
	/// </summary>
	public static IReadOnlyList<string> Data { get; private set; } = new string[0];

	/// <summary>
	/// Reads the arguments and returns the start data joined by '|' (empty when there is none).
	/// </summary>
	public static string Process(string[] args)
	{
		NoWindow = false;
		ViewerMode = false;
		LicenseActivationCode = null;
		var data = new List<string>();
		args = args ?? new string[0];
		for (var i = 0; i < args.Length; i++)
		{
			var arg = args[i];
			if (string.IsNullOrWhiteSpace(arg))
				continue;
			if (arg[0] != '/' && arg[0] != '-')
			{
				data.Add(arg);
				continue;
			}

			var name = arg.Substring(1);
			string value = null;
			var separator = name.IndexOfAny(new[] { ':', '=' });
			if (separator >= 0)
			{
				value = name.Substring(separator + 1);
				name = name.Substring(0, separator);
			}

			switch (name.ToUpperInvariant())
			{
				case "NOWINDOW":
					NoWindow = true;
					break;
				case "VIEWERMODE":
				case "VIEWER":
					ViewerMode = true;
					break;
				case "LICENSEACTIVATIONCODE":
					if (value == null && i + 1 < args.Length)
						value = args[++i];
					LicenseActivationCode = string.IsNullOrWhiteSpace(value) ? null : value.Trim();
					break;
				default:
					data.Add(arg);
					break;
			}
		}

		Data = data;
		return string.Join("|", data);
	}
}

using System;
using System.IO;

namespace TORLATIX.Core;

/// <summary>
/// Program-wide basics: the class kinds log entries are filed under, the platform version and the
/// common company data folder.
/// </summary>
public static class clsCore
{
	/// <summary>
	/// The kind of class a log entry comes from.
	/// </summary>
	public enum enmClassTypes
	{
		ctAppStartup,
		OSD,
		WinUI
	}

	/// <summary>
	/// The company data folder shared by all users (for example /usr/share/TORLATIX on Linux,
	/// C:\ProgramData\TORLATIX on Windows).
	/// </summary>
	public static string AbsCommonCompanyDataPath =>
		Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TORLATIX");

	/// <summary>
	/// The Windows version the program runs on; 0.0 on other systems, so checks such as
	/// "Windows 10 or later" fail there.
	/// </summary>
	public static Version GetWindowsVersion()
	{
		return Environment.OSVersion.Platform == PlatformID.Win32NT ? Environment.OSVersion.Version : new Version(0, 0);
	}
}

using System;
using System.IO;
using TORLATIX.Core.LOGIC;

namespace TORLATIX.Core;

/// <summary>
/// The two roots the programs and API services work from: the installation folder (program files,
/// schemas, helper programs) and the documents root (configuration and data, Common/...).
/// </summary>
public static class VXRootPathsProvider
{
	/// <summary>
	/// The folder the running program was started from.
	/// </summary>
	public static string ApplicationRootPath =>
		AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

	/// <summary>
	/// The documents root; the same value as V9DataStructure.RootFolder, so a program that falls back
	/// to another root moves both at once.
	/// </summary>
	public static string DocumentsRootPath
	{
		get => V9DataStructure.RootFolder;
		set => V9DataStructure.RootFolder = value;
	}
}

using System;
using System.IO;

namespace TORLATIX.Core.LOGIC;

/// <summary>
/// Folder layout of the program data. RootFolder is the documents root under which each program
/// keeps its own folder (for example RootFolder/ValvaRiaDraw/Config).
/// Not static, so it can name a logger (Logger.Get&lt;V9DataStructure&gt;).
/// </summary>
public class V9DataStructure
{
	static V9DataStructure()
	{
		var documents = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
		if (string.IsNullOrEmpty(documents))
			documents = Path.GetTempPath();
		RootFolder = Path.Combine(documents, "TORLATIX");
	}

	/// <summary>
	/// The data root; a program that falls back to another root sets it before the first use.
	/// </summary>
	public static string RootFolder { get; set; }

	/// <summary>
	/// The setting ("--DataRoot=..." on the command line) by which a program hands its data root to a
	/// program it starts (the RPC server), so both keep their data under one root.
	/// </summary>
	public const string RootFolderSetting = "DataRoot";

	/// <summary>
	/// The command-line argument that hands this program's data root on (see RootFolderSetting).
	/// </summary>
	public static string RootFolderArgument => "--" + RootFolderSetting + "=\"" + RootFolder + "\"";

	/// <summary>
	/// The data root is usable: a full path to a folder that exists and that the program may
	/// write in (its configuration lives there).
	/// </summary>
	public static bool IsRootFolderValid()
	{
		var root = RootFolder;
		if (string.IsNullOrWhiteSpace(root) || !Path.IsPathRooted(root) || !Directory.Exists(root))
			return false;
		try
		{
			var probe = Path.Combine(root, ".vx-write-check-" + Guid.NewGuid().ToString("N"));
			File.WriteAllText(probe, string.Empty);
			File.Delete(probe);
			return true;
		}
		catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
		{
			return false;
		}
	}

	/// <summary>
	/// Copies each file below source to the same place below target where none is there yet, so
	/// files already there (the user's own) are kept; gives the number copied.
	/// </summary>
	public static int CopyMissingFiles(string source, string target)
	{
		int copied = 0;
		Directory.CreateDirectory(target);
		foreach (var file in Directory.GetFiles(source))
		{
			var destination = Path.Combine(target, Path.GetFileName(file));
			if (File.Exists(destination))
				continue;
			File.Copy(file, destination);
			copied++;
		}
		foreach (var directory in Directory.GetDirectories(source))
			copied += CopyMissingFiles(directory, Path.Combine(target, Path.GetFileName(directory)));
		return copied;
	}
}

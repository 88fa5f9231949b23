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
}

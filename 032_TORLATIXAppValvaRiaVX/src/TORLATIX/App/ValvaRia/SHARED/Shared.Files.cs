using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace TORLATIX.App.ValvaRia.SHARED
{
	public static partial class Shared
	{
		/// <summary>The text without the characters a file name may not hold.</summary>
		public static string StripUnallowedFilenameChars(string text)
		{
			char[] invalid = Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }).ToArray();
			return new string((text ?? string.Empty).Where(c => !invalid.Contains(c)).ToArray());
		}

		/// <summary>
		/// Copies the folder's files (and, with copySubDirs, its subfolders') into the destination,
		/// made as needed; progress is told each copied file's name and length.
		/// </summary>
		public static void DirectoryCopy(string sourceDir, string destinationDir, bool copySubDirs, bool overwrite, Action<string, long> progress)
		{
			var source = new DirectoryInfo(sourceDir);
			if (!source.Exists)
				throw new DirectoryNotFoundException(sourceDir);

			Directory.CreateDirectory(destinationDir);
			foreach (FileInfo file in source.GetFiles())
			{
				file.CopyTo(Path.Combine(destinationDir, file.Name), overwrite);
				progress?.Invoke(file.Name, file.Length);
			}

			if (copySubDirs)
				foreach (DirectoryInfo subDir in source.GetDirectories())
					DirectoryCopy(subDir.FullName, Path.Combine(destinationDir, subDir.Name), true, overwrite, progress);
		}

		/// <summary>
		/// Extracts the archive's files under any of the prefixes into the destination, each at its
		/// path below its prefix; progress is told each file's name and length.
		/// </summary>
		public static void ZipDirectoryCopy(ZipArchive archive, string[] prefixes, string destinationDir, bool overwrite, Action<string, long> progress)
		{
			Directory.CreateDirectory(destinationDir);
			foreach (ZipArchiveEntry entry in archive.Entries)
			{
				string prefix = prefixes.FirstOrDefault(p => !string.IsNullOrEmpty(p) && entry.FullName.StartsWith(p));
				if (prefix == null || string.IsNullOrEmpty(entry.Name))
					continue;

				string relative = entry.FullName.Substring(prefix.Length).TrimStart('/');
				string target = Path.Combine(destinationDir, relative.Replace('/', Path.DirectorySeparatorChar));
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				entry.ExtractToFile(target, overwrite);
				progress?.Invoke(entry.Name, entry.Length);
			}
		}
	}
}

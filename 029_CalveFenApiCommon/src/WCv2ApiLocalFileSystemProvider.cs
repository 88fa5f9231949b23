using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using CalveFen.Api.Common.Interfaces;

namespace CalveFen.Api.Common
{
    /// <summary>
    /// Provides access to the file system directories containing the app program and its settings and configuration data.
    /// </summary>
    public class WCv2ApiLocalFileSystemProvider : IApiFileSystemProvider
    {
        // Instance of the logger for logging messages
        private readonly ILogger _logger;

        /// <summary>
        /// Constructor for the WCv2ApiLocalFileSystemProvider class. 
        /// </summary>
        /// <param name="logger">Logger instance to be used for logging events and errors.</param>
        /// <param name="programRoot">Root folder for the program's storage on the file system.</param>
        /// <param name="appDataRoot">Path to the folder that is used to store the program settings and calibration/configuration data.</param>
        public WCv2ApiLocalFileSystemProvider(ILogger<WCv2ApiLocalFileSystemProvider> logger, string programRoot, string appDataRoot)
        {
            _logger = logger;
            ProgramRootFolderPath = programRoot;
            AppDataRootFolderPath = appDataRoot;
        }

        /// <summary>
        /// Gets the path to the folder containing the program files.
        /// </summary>
        public string ProgramRootFolderPath { get; }

        /// <summary>
        /// Gets the path to the folder containing the application data files.
        /// </summary>
        public string AppDataRootFolderPath { get; }

        /// <summary>
        /// Checks the prerequisites for file operations.
        /// </summary>
        /// <param name="rootFolderPath">The path to the root folder.</param>
        /// <param name="subFolderPath">The path to the subfolder.</param>
        /// <param name="exception">The exception encountered during the check, if any.</param>
        /// <returns>True if the prerequisites are met, otherwise false.</returns>
        private static bool CheckPrerequisites(string rootFolderPath, string subFolderPath, out Exception exception)
        {
            // Reports failure through the out parameter rather than throwing, so each public
            // caller can log the error with its own method name before it throws.
            exception = null;
            // The root is tested first because Path.Combine and DirectoryInfo would throw their
            // own, less specific errors on a null or empty root.
            if (string.IsNullOrWhiteSpace(rootFolderPath))
            {
                exception = new ArgumentException("Root folder path is null or empty.", nameof(rootFolderPath));
                return false;
            }

            // An empty or whitespace subfolder stands for the root itself, so there is nothing to
            // compare.
            if (!string.IsNullOrWhiteSpace(subFolderPath))
            {
                // DirectoryInfo.FullName resolves ".." segments and relative parts, so "..\Other"
                // is compared in its final form. If subFolderPath is rooted, Path.Combine returns
                // it unchanged, and the test then runs against that absolute path. The comparison
                // ignores case, matching Windows path rules.
                string fullPath = new DirectoryInfo(Path.Combine(rootFolderPath, subFolderPath)).FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                string rootPath = new DirectoryInfo(rootFolderPath).FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                if ((fullPath.Equals(rootPath, StringComparison.OrdinalIgnoreCase) || fullPath.StartsWith(rootPath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)) is false)
                {
                    exception = new ArgumentException("Sub folder path is outside of the root folder path.", nameof(subFolderPath));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Retrieves the subfolders in a root folder, optionally recursively.
        /// </summary>
        /// <param name="rootFolderPath">The path to the root folder.</param>
        /// <param name="subFolderPath">The path to the subfolder.</param>
        /// <param name="recursive">If true, retrieves subfolders recursively.</param>
        /// <param name="searchPattern">The search pattern to use. Defaults to '*' to include all subfolders. </param>
        /// <returns>An enumerable collection of subfolders.</returns>
        private static IEnumerable<(string relevantPath, string fullName, string name)> GetSubFolders(string rootFolderPath, string subFolderPath, bool recursive, string searchPattern = "*")
        {
            SearchOption searchOption = recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;

            // Whitespace-only subfolders are treated as no subfolder, in the same way as
            // CheckPrerequisites.
            DirectoryInfo directory = string.IsNullOrWhiteSpace(subFolderPath) ? new DirectoryInfo(rootFolderPath) : new DirectoryInfo(Path.Combine(rootFolderPath, subFolderPath));
            // The iterator runs lazily, so a missing folder throws DirectoryNotFoundException on
            // the first MoveNext, not when this method is called.
            foreach (DirectoryInfo dir in directory.GetDirectories(searchPattern, searchOption))
            {
                // Skips the root's length plus one separator. Example: root "C:\App\Cfg", match
                // "C:\App\Cfg\A\B" gives "A\B".
                string relPath = dir.FullName == directory.FullName ? string.Empty : dir.FullName.Substring(directory.FullName.Length + 1);
                yield return (relPath, dir.FullName, dir.Name);
            }
        }

        /// <summary>
        /// Retrieves the files in a root folder, optionally recursively.
        /// </summary>
        /// <param name="rootFolderPath">The path to the root folder.</param>
        /// <param name="subFolderPath">The path to the subfolder.</param>
        /// <param name="recursive">If true, retrieves files recursively.</param>
        /// <param name="searchPattern">The search pattern to use. Defaults to '*' to include all subfolders.</param>
        /// <returns>An enumerable collection of files.</returns>
        private static IEnumerable<(string relevantPath, string fullName, string name)> GetFiles(string rootFolderPath, string subFolderPath, bool recursive, string searchPattern = "*")
        {
            SearchOption searchOption = recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;

            DirectoryInfo directory = string.IsNullOrWhiteSpace(subFolderPath) ? new DirectoryInfo(rootFolderPath) : new DirectoryInfo(Path.Combine(rootFolderPath, subFolderPath));
            // With SearchOption.AllDirectories the search pattern is applied to file names at
            // every level, not only at the top.
            foreach (FileInfo file in directory.GetFiles(searchPattern, searchOption))
            {
                // Files directly in the searched folder get an empty relative path. Example:
                // "C:\App\Cfg\A\x.ini" gives "A", while "C:\App\Cfg\x.ini" gives "".
                string relPath = file.Directory.FullName == directory.FullName ? string.Empty : file.Directory.FullName.Substring(directory.FullName.Length + 1);
                yield return (relPath, file.FullName, file.Name);
            }
        }


        /// <summary>
        /// Retrieves the files in a program subfolder.
        /// </summary>
        /// <param name="subFolderPath">The relative path from the program root folder to the desired folder.</param>
        /// <param name="searchPattern">The search pattern to use. Defaults to '*' to include all files.</param>
        /// <param name="includeSubFolders">If true, retrieves files from subfolders within the directory.</param>
        /// <returns>An enumerable collection of files.</returns>
        public IEnumerable<(string relevantPath, string fullName, string name)> GetProgramFiles(string subFolderPath, string searchPattern = "*", bool includeSubFolders = false)
        {
            // This method is not an iterator, so the path check and the throw happen as soon as
            // the method is called. Only the listing itself is deferred until enumeration.
            if (CheckPrerequisites(ProgramRootFolderPath, subFolderPath, out Exception error) is false)
            {
                _logger.LogError(error, "{GetProgramFiles} prerequisites check failed.", nameof(GetProgramFiles));
                throw error;
            }
            // The returned sequence reads the disk again each time it is enumerated.
            return GetFiles(ProgramRootFolderPath, subFolderPath, recursive: includeSubFolders, searchPattern);
        }

        /// <summary>
        /// Retrieves subfolders within a program subfolder.
        /// </summary>
        /// <param name="subFolderPath">The relative path from the program root folder to the desired folder.</param>
        /// <param name="searchPattern">The search pattern to use. Defaults to '*'.</param>
        /// <param name="includeSubFolders">If true, retrieves subfolders recursively.</param>
        /// <returns>An enumerable collection of subfolders.</returns>
        public IEnumerable<(string relevantPath, string fullName, string name)> GetProgramSubFolders(string subFolderPath, string searchPattern = "*", bool includeSubFolders = false)
        {
            // The root check runs at call time, before any deferred enumeration starts.
            if (CheckPrerequisites(ProgramRootFolderPath, subFolderPath, out Exception error) is false)
            {
                _logger.LogError(error, "{GetProgramSubFolders} prerequisites check failed.", nameof(GetProgramSubFolders));
                throw error;
            }
            return GetSubFolders(ProgramRootFolderPath, subFolderPath, recursive: includeSubFolders, searchPattern);
        }

        /// <summary>
        /// Retrieves data files within a appData subfolder.
        /// </summary>
        /// <param name="subFolderPath">The relative path from the appData root folder to the desired folder.</param>
        /// <param name="searchPattern">The search pattern to use. Defaults to '*'.</param>
        /// <param name="includeSubFolders">If true, retrieves subfolders recursively.</param>
        /// <returns>An enumerable collection of files.</returns>
        public IEnumerable<(string relevantPath, string fullName, string name)> GetAppDataFiles(string subFolderPath, string searchPattern = "*", bool includeSubFolders = false)
        {
            // The same containment rule applies, but against the app data root.
            if (CheckPrerequisites(AppDataRootFolderPath, subFolderPath, out Exception error) is false)
            {
                _logger.LogError(error, "{GetAppDataFiles} prerequisites check failed.", nameof(GetAppDataFiles));
                throw error;
            }
            return GetFiles(AppDataRootFolderPath, subFolderPath, recursive: includeSubFolders, searchPattern);
        }

        /// <summary>
        /// Retrieves subfolders within an appData subfolder.
        /// </summary>
        /// <param name="subFolderPath">The relative path from the appData root folder to the desired folder.</param>
        /// <param name="searchPattern">The search pattern to use. Defaults to '*'.</param>
        /// <param name="includeSubFolders">If true, retrieves subfolders recursively.</param>
        /// <returns>An enumerable collection of subfolders.</returns>
        public IEnumerable<(string relevantPath, string fullName, string name)> GetAppDataSubFolders(string subFolderPath, string searchPattern = "*", bool includeSubFolders = false)
        {
            // The call is rejected before the lazy listing against the app data root is built.
            if (CheckPrerequisites(AppDataRootFolderPath, subFolderPath, out Exception error) is false)
            {
                _logger.LogError(error, "{GetAppDataSubFolders} prerequisites check failed.", nameof(GetAppDataSubFolders));
                throw error;
            }
            return GetSubFolders(AppDataRootFolderPath, subFolderPath, recursive: includeSubFolders, searchPattern);
        }

        /// <summary>
        /// Gets a FileStream to read from a file.
        /// </summary>
        /// <param name="absoluteFilePath">The full path to the file to read from.</param>
        /// <returns>A FileStream object with read access to the file.</returns>
        public Stream GetFileStreamReader(string absoluteFilePath)
        {
            // FileShare.Read lets other readers open the file at the same time but blocks writers
            // while this stream stays open. The caller owns the stream and must dispose of it.
            return new FileStream(absoluteFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        /// <summary>
        /// Builds the full filename of a program file based on its subfolder path and filename.
        /// </summary>
        /// <param name="subFolderPath">The relative path from the program root folder to the desired folder.</param>
        /// <param name="fileName">The name of the file in the folder.</param>
        /// <returns>The full filename of the specified file as a string.</returns>
        public string GetProgramFullFileName(string subFolderPath, string fileName)
        {
            // With no subfolder the file name is joined straight to the root. Example: ("",
            // "a.xml") gives "<root>\a.xml".
            if (string.IsNullOrEmpty(subFolderPath))
            {
                return Path.Combine(ProgramRootFolderPath, fileName);
            }

            return Path.Combine(ProgramRootFolderPath, subFolderPath, fileName);
        }

        /// <summary>
        /// Builds the full filename of an appData file based on its subfolder path and filename.
        /// </summary>
        /// <param name="subFolderPath">The relative path from the appData root folder to the desired folder.</param>
        /// <param name="fileName">The name of the file in the folder.</param>
        /// <returns>The full filename of the specified file as a string.</returns>
        public string GetAppDataFullFileName(string subFolderPath, string fileName)
        {
            // An empty subfolder joins the file name directly to the app data root. Whitespace is
            // not treated as empty here.
            if (string.IsNullOrEmpty(subFolderPath))
            {
                return Path.Combine(AppDataRootFolderPath, fileName);
            }
            return Path.Combine(AppDataRootFolderPath, subFolderPath, fileName);
        }
    }
}

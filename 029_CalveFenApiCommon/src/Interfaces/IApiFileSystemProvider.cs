using System.Collections.Generic;
using System.IO;

namespace CalveFen.Api.Common.Interfaces
{
    /// <summary>
    /// Provides file system access to the application data and program directories.
    /// </summary>
    public interface IApiFileSystemProvider
    {
        #region File APIs
        /// <summary>
        /// Get a read-only File Stream for the specified file.
        /// </summary>
        /// <param name="absoluteFilePath">The path to the file to open for reading.</param>
        /// <returns>A read-only file stream.</returns>
        public Stream GetFileStreamReader(string absoluteFilePath);

        /// <summary>
        /// Returns the full file name of the specified file in the program settings directory.
        /// </summary>
        /// <param name="subFolderPath">The relative path from the app data directory to the desired folder.</param>
        /// <param name="fileName">The name of the file in the appData folder.</param>
        /// <returns>The full filename as a string.</returns>
        public string GetAppDataFullFileName(string subFolderPath, string fileName);

        /// <summary>
        /// Returns the full file name of the specified file in the program installation directory.
        /// </summary>
        /// <param name="subFolderPath">The relative path from the application root directory to the desired folder.</param>
        /// <param name="fileName">The name of the file in the folder.</param>
        /// <returns>The full filename as a string.</returns>
        public string GetProgramFullFileName(string subFolderPath, string fileName);


        /// <summary>
        /// Get a list of all the files in the specified folder.
        /// </summary>
        /// <param name="subFolderPath">The relative path from the program root folder to the desired folder.</param>
        /// <param name="searchPattern">An optional search pattern to filter the results. Same as Directory.GetFiles SearchPattern parameter.</param>
        /// <param name="includeSubFolders">True to recursively list all files in the subfolder.</param>
        /// <returns>A list of all the full filenames contained in the specified folder, with optional filters applied.</returns>
        public IEnumerable<(string relevantPath, string fullName, string name)> GetProgramFiles(string subFolderPath, string searchPattern = "*", bool includeSubFolders = false);

        /// <summary>
        /// Get a list of all subfolders contained in the specified folder.
        /// </summary>
        /// <param name="subFolderPath">The relative path from the program root folder to the desired folder.</param>
        /// <param name="searchPattern">An optional search pattern to filter the results. Same as Directory.GetFiles SearchPattern parameter.</param>
        /// <param name="includeSubFolders">True to recursively list all nested subfolders.</param>
        /// <returns>A list of all the subfolders contained in the specified folder, with optional filters applied.</returns>
        public IEnumerable<(string relevantPath, string fullName, string name)> GetProgramSubFolders(string subFolderPath, string searchPattern = "*", bool includeSubFolders = false);

        /// <summary>
        /// Get a list of all the files in the specified folder.
        /// </summary>
        /// <param name="subFolderPath">The relative path from the app data root folder to the desired folder.</param>
        /// <param name="searchPattern">An optional search pattern to filter the results. Same as Directory.GetFiles SearchPattern parameter.</param>
        /// <param name="includeSubFolders">True to recursively list all files in the subfolder.</param>
        /// <returns>A list of all the full filenames contained in the specified folder, with optional filters applied.</returns>
        public IEnumerable<(string relevantPath, string fullName, string name)> GetAppDataFiles(string subFolderPath, string searchPattern = "*", bool includeSubFolders = false);

        /// <summary>
        /// Get a list of all subfolders contained in the specified folder.
        /// </summary>
        /// <param name="subFolderPath">The relative path from the app data root to the desired folder.</param>
        /// <param name="searchPattern">An optional search pattern to filter the results. Same as Directory.GetFiles SearchPattern parameter.</param>
        /// <param name="includeSubFolders">True to recursively list all nested subfolders.</param>
        /// <returns>A list of all the subfolders contained in the specified folder, with optional filters applied.</returns>
        public IEnumerable<(string relevantPath, string fullName, string name)> GetAppDataSubFolders(string subFolderPath, string searchPattern = "*", bool includeSubFolders = false);

        #endregion

    }
}

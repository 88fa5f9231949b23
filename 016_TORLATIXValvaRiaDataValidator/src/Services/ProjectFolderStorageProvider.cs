using System.IO;
using ValvaRia.Validation.Services;

namespace TORLATIX.ValvaRia.DataValidator.Services
{
    /// <summary>
    /// Looks for files in the project folder on disk.
    /// </summary>
    public class ProjectFolderStorageProvider : IValidationStorageProvider
    {
        /// <summary>
        /// A rooted file name is taken as it is; otherwise it is looked for in the sub folder of
        /// the project root folder. Both "\" and "/" separate folders.
        /// </summary>
        public bool FileExists(string projectRootFolder, string projectSubFolder, string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                return false;
            }

            string path = Normalize(fileName);
            if (!Path.IsPathRooted(path))
            {
                path = Path.Combine(Normalize(projectRootFolder ?? string.Empty), Normalize(projectSubFolder ?? string.Empty), path);
            }
            return File.Exists(path);
        }

        private static string Normalize(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
        }
    }
}

using System.IO;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    /// <summary>The files around a scan that attaching it copies too.</summary>
    internal static class AttachScanHelpers
    {
        /// <summary>Copies the text file beside the video (same name, .txt) beside its copy, when there is one.</summary>
        public static void CopyRelatedTxtFileIfExists(string sourceVideoPath, string destinationVideoPath)
        {
            string sourceTxt = Path.ChangeExtension(sourceVideoPath, ".txt");
            if (File.Exists(sourceTxt))
                File.Copy(sourceTxt, Path.ChangeExtension(destinationVideoPath, ".txt"), true);
        }

        /// <summary>
        /// The scan's source images: the folder named as the scan's folder under the "images"
        /// folder beside it (as in a CleverScan project); null when there is none.
        /// </summary>
        public static string GetScanSourceDirectory(string scanFilePath)
        {
            string scanFolder = Path.GetDirectoryName(scanFilePath);
            string projectFolder = Path.GetDirectoryName(scanFolder);
            if (projectFolder == null)
                return null;
            string images = Path.Combine(projectFolder, "images", Path.GetFileName(scanFolder));
            return Directory.Exists(images) ? images : null;
        }

        /// <summary>The length of all files in the folder and its subfolders; 0 for none or no folder.</summary>
        public static long GetDirectorySize(string path)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
                return 0;
            return new DirectoryInfo(path).GetFiles("*", SearchOption.AllDirectories).Sum(f => f.Length);
        }
    }
}

using TORLATIX.Core;
using System.IO;

namespace ValvaRia.Spirallo2
{
    /// <summary>
    /// Single place to get the startup-settings FilePath and Directory. Keeps
    /// the JSON path consistent across ValvaRia versions so saved settings
    /// persist across upgrades.
    /// </summary>
    internal static class SpiralloStartupSettingsLocation
    {
        private const string AppFolder = "ValvaRia.Spirallo2";
        private const string FileName = "spirallo_startup.json";

        /// <summary>
        /// Built once on first use from the documents root, with no version folder, so the path
        /// stays the same across upgrades.
        /// </summary>
        public static string FilePath { get; } = Path.Combine(
            VXRootPathsProvider.DocumentsRootPath,
            AppFolder,
            FileName);

        /// <summary>
        /// Never null because FilePath always contains the app folder.
        /// </summary>
        public static string Directory { get; } = Path.GetDirectoryName(FilePath)!;
    }
}

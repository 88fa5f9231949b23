using System;
using System.IO;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    internal static class CleverScanHelpers
    {
        /// <summary>Whether the path names a CleverScan scan file (.x3d export or .3dom scan).</summary>
        public static bool IsCleverScanFile(string path)
        {
            string extension = Path.GetExtension(path ?? string.Empty);
            return extension.Equals(".x3d", StringComparison.OrdinalIgnoreCase) || extension.Equals(".3dom", StringComparison.OrdinalIgnoreCase);
        }
    }
}

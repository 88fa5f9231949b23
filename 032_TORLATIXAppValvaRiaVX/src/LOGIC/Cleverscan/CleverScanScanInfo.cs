using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    /// <summary>
    /// A finished CleverScan scan to attach: its scan file (export.x3d, or its path inside the zip
    /// for a zipped scan), the manhole it names, when it was made and the depth it measured.
    /// </summary>
    internal class CleverScanScanInfo
    {
        public DateTime ScanDate { get; set; }

        public string ManholeName { get; set; }

        public string ScanPath { get; set; }

        public decimal? DepthInMeters { get; set; }

        /// <summary>The zip the scan is in; null for a scan in a folder.</summary>
        public string ZipFilePath { get; set; }

        public bool IsZipFile => !string.IsNullOrEmpty(ZipFilePath);
    }
}

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan
{
    /// <summary>
    /// The scanning tool's report of a finished scan: the folder holding its export.x3d, the
    /// manhole's name and the depth it measured.
    /// </summary>
    internal class AttachScanMessage : ICleverScanMessage
    {
        public string Context { get; set; }

        public string ScanPath { get; set; }

        public string ScanName { get; set; }

        public decimal? DepthInMeters { get; set; }
    }
}

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    /// <summary>
    /// Outcome of attaching a scan: its type, on success the project folder the scan was copied to
    /// and the scan's context, and what the attach added or replaced on the way.
    /// </summary>
    internal class AttachScanResult
    {
        public AttachScanResult(AttachScanResultType type, string scanFolderFullPath = null, CleverScanContext context = null)
        {
            Type = type;
            ScanFolderFullPath = scanFolderFullPath;
            Context = context;
        }

        /// <summary>A fresh result each time, so a caller's flags never reach another caller.</summary>
        public static AttachScanResult Error => new AttachScanResult(AttachScanResultType.Error);

        public static AttachScanResult Cancelled => new AttachScanResult(AttachScanResultType.UserCancel);

        public AttachScanResultType Type { get; }

        public string ScanFolderFullPath { get; }

        public CleverScanContext Context { get; }

        public bool WasNodeAdded { get; set; }

        public bool WasInspectionAdded { get; set; }

        public bool WasScanReplaced { get; set; }

        public bool IsSuccess() => Type == AttachScanResultType.Success;
    }
}

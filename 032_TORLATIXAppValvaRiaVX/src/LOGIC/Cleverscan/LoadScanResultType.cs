/*
 * Outcomes of loading a scan. Success is zero, and the others cover missing folders, media,
 * timeouts, start problems and multiple attached scans.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    internal enum LoadScanResultType
    {
        Success,
        Error,
        NoProjectFolderFound,
        MediaDiscNeeded,
        Timeout,
        FailedToStartCleverScan,
        WaitingForCsToStart,
        MoreThanOneScanAttachedToInspection
    }
}

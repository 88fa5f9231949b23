/*
 * Result of attaching a scan; Error, not Success, is the zero default.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    public enum AttachScanResultType
    {
        Error,
        Success,
        UserCancel
    }
}

/*
 * Wire protocol choice; values start at 1, so default 0 matches neither.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan
{
    internal enum CleverScanProtocol
    {
        Legacy = 1,
        Json = 2
    }
}

/*
 * Possible outcomes of starting the scan program; Success is the zero default.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    internal enum CleverscanStartResult
    {
        Success,
        ExecutableNotFound,
        TimedOutWaitingForInitialized,
        Error,
        Cancelled,
        UnsupportedVersion
    }
}

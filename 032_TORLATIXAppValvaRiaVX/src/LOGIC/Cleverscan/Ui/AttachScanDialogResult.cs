/*
 * Choices returned by the attach-scan dialog; Unknown is the zero default.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Ui
{
    internal enum AttachScanDialogResult
    {
        Unknown,
        CreateNewInspection,
        ReplaceExistingKeepObservations,
        ReplaceExistingRemoveObservations,
        Cancelled
    }
}

/*
 * Three modes for the scan integration; Scanning is the zero default.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    internal enum CleverScanMode
    {
        Scanning,
        Viewer,
        LightViewer
    }
}

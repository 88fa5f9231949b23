/*
 * Lists the three scan states: not started, running and paused.
 */
namespace TORLATIX.App.ValvaRia.VX.UI.Spirallo
{
    public enum SpiralloScanState
    {
        NotStarted,
        Running,
        Paused
    }
}

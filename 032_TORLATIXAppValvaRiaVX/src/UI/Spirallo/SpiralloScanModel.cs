namespace TORLATIX.App.ValvaRia.VX.UI.Spirallo
{
    /// <summary>
    /// The sensor configuration of a spiral laser scan, as a measurement repository starts and
    /// finishes it.
    /// </summary>
    public class SpiralloScanModel
    {
    }
}

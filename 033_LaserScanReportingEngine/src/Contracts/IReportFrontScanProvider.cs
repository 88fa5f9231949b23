using System.Drawing;

namespace LaserScan.Reporting.Engine.Contracts
{
    /// <summary>
    /// Interface for providing laser scanner 2D front-view image snapshots keyed by pipe profile distance.
    /// </summary>
    public interface IReportFrontScanProvider
    {
        /// <summary>
        /// Retrieves the front-facing cross-section image of the pipe at the specified distance.
        /// Returns null if no image exists for the measurement.
        /// </summary>
        Bitmap? GetFrontView(double distanceMM);
    }
}

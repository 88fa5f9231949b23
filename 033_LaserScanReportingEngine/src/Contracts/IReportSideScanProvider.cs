using System.Drawing;

namespace LaserScan.Reporting.Engine.Contracts
{
    /// <summary>
    /// Interface for clients to supply side-scanner image collections and their shared palette.
    /// </summary>
    public interface IReportSideScanProvider
    {
        /// <summary>
        /// May be null when no shared palette is supplied.
        /// </summary>
        IReadOnlyList<SideScanInfo> SideScanImages { get; }
        Bitmap? PaletteBitmap { get; }
    }
}

/*
 * Gathers what a client passes in to shape one report: page format and orientation, units, which
 * charts to show, limit values, start and end names, and the scan statistics and points.
 */
namespace LaserScan.Reporting.Engine.Contracts
{
    /// <summary>
    /// Interface for clients to supply report options.
    /// </summary>
    public interface IReportOptions
    {
        bool PageA4 { get; }
        bool Landscape { get; }
        bool UnitMM { get; }
        bool MedianAsReferenceLine { get; }
        bool PrintAllPeaks { get; }
        bool ShowImgOvality { get; }
        bool ShowImgDiameter { get; }
        bool ShowImgCapacity { get; }
        string MhStartName { get; }
        string MhEndName { get; }
        bool InspInFlowDirection { get; }
        float VideoAspect { get; }
        float OvalityLimitPC { get; }
        float DiameterLimitPC { get; }
        float AreaLimitPC { get; }
        float VerticalAxisScaleOffset { get; }
        float StartClockH { get; }
        /// <summary>
        /// The scan statistics and the points arrive here together with the display settings.
        /// </summary>
        IReportScanStats ScanStats { get; }
        ReportDataPoint[] ScanData { get; }
    }
}

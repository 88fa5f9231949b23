namespace LaserScan.Reporting.Engine.Contracts
{
    /// <summary>
    /// Interface for clients to supply analytical minimum/maximum scale radii.
    /// </summary>
    public interface IReportScanStats
    {
        /// <summary>
        /// Radius statistics kept separate from the scale bounds, which may differ from the
        /// measured minimum and maximum.
        /// </summary>
        float MinRadiusMM { get; }
        float MaxRadiusMM { get; }
        float AvgRadiusMM { get; }
        float MinRadiusScaleMM { get; }
        float MaxRadiusScaleMM { get; }
    }
}

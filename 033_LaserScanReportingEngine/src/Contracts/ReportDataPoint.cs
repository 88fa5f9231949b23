/*
 * Positional record for one scan position: distance, ovality, diameter, area values and radius
 * array.
 */
namespace LaserScan.Reporting.Engine.Contracts
{
    public record ReportDataPoint(
        float DistMM,
        float OvalityPC,
        float DiameterMM,
        float AvgRadiusMM,
        float AreaPC,
        float AreaMM2,
        float[] RadiiMM);
}

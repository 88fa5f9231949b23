/*
 * Report sections in order; Finished marks the end, and Ovality is the default.
 */
namespace LaserScan.Reporting.Engine
{
    public enum ReportSection
    {
        Ovality,
        Diameter,
        Capacity,
        Fotos3D,
        Finished
    }
}

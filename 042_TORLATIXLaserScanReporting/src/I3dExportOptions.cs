/*
 * Supplies a document name and a readable, writable export format number.
 */
namespace TORLATIX.LaserScan.Reporting
{
    public interface I3dExportOptions
    {
        string DocumentFullName { get; }
        int ExportFormat { get; set; }
    }
}

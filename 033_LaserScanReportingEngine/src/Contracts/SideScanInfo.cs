/*
 * Record naming one side-scan image file and its distance span.
 */
namespace LaserScan.Reporting.Engine.Contracts
{
    public record SideScanInfo(
        string FilePath,
        int MinDistMM,
        int MaxDistMM);
}

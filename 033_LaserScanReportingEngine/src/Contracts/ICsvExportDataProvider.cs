namespace LaserScan.Reporting.Engine.Contracts
{
    /// <summary>
    /// Interface for clients to supply metadata and scan points for CSV file exports.
    /// </summary>
    public interface ICsvExportDataProvider
    {
        /// <summary>
        /// Metadata and scan samples for a CSV export. ScanData uses the same sample type as the
        /// report.
        /// </summary>
        string VideoFileName { get; }
        DateTime VideoFileDate { get; }
        string TimeDistanceFileName { get; }
        string ContractorCompanyName { get; }
        string ContractorStreet { get; }
        string ContractorCity { get; }
        string ContractorTelephone { get; }
        string ContractorFax { get; }
        string ContractorHomepage { get; }
        /// <summary>
        /// Extra cells are listed as key and value pairs, in the order given.
        /// </summary>
        IReadOnlyList<(string Key, string Value)> CustomCells { get; }
        ReportDataPoint[] ScanData { get; }
    }
}

using DevExpress.XtraPrinting;
using LaserScan.Reporting.Engine.Contracts;

namespace ValvaRia.Spirallo2.Features.Report
{
    /// <summary>
    /// Report document used by Spirallo2, backed by LaserScan.Reporting.Engine.
    /// </summary>
    public interface ISpiralloReportDocument : IDisposable
    {
        // ===== Properties from ScanReportEvo =====

        /// <summary>
        /// The underlying PrintingSystem of the DevExpress report.
        /// </summary>
        public PrintingSystem PrintingSystem { get; }



        /// <summary>
        /// Indicates whether all scan data readings are empty or zero.
        /// </summary>
        public bool HasEmptyScanData { get; }


        // ===== Methods from ScanReportEvo =====

        /// <summary>
        /// Creates the report.
        /// </summary>
        /// <param name="options">Report options</param>
        /// <param name="header">Measurement info for the header/header page</param>
        /// <param name="contractor">Company information</param>
        /// <param name="frontScan">A provider that provides measurement data for the front scan</param>
        /// <param name="sideScan">A provider that provides measurement data for the side scan</param>
        public void Build(
            IReportOptions options,
            IReportHeader header,
            IReportContractor contractor,
            IReportFrontScanProvider? frontScan,
            IReportSideScanProvider? sideScan = null);

        /// <summary>
        /// Prints the report prepared with Build.
        /// </summary>
        /// <param name="printerName">Name of the printer to print</param>
        public void Print(string printerName);

        /// <summary>
        /// Exports the report prepared with Build in Excel format.
        /// </summary>
        /// <param name="filePath">The path to the XLSX file to create</param>
        public void ExportToXlsx(string filePath);


    }
}

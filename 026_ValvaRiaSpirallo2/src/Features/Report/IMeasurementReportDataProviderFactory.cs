using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;

namespace ValvaRia.Spirallo2.Features.Report
{
    /// <summary>
    /// Factory for creating MeasurementReportDataProvider instances
    /// </summary>
    public interface IMeasurementReportDataProviderFactory
    {
        /// <summary>
        /// Creates a new MeasurementReportDataProvider for the specified measurement
        /// </summary>
        /// <param name="measurement">The measurement to create the provider for</param>
        /// <param name="spiralloApplicationSettingsProvider">Provider for application settings</param>
        /// <param name="printingDataProvider">Provider for printing data</param>
        /// <param name="contractorDataProvider">Provider for contractor data</param>
        /// <param name="settings">Report settings</param>
        /// <returns>A new MeasurementReportDataProvider instance</returns>
        MeasurementReportDataProvider Create(
            Measurement measurement,
            ISpiralloApplicationSettingsProvider spiralloApplicationSettingsProvider,
            IPrintingDataProvider printingDataProvider,
            IContractorDataProvider contractorDataProvider,
            ReportSettings settings);
    }
}

/*
 * Builds a report data provider only for a measurement fit for reporting, passing along the
 * injected logger and the color map service's palette bitmap.
 */
using Microsoft.Extensions.Logging;
using ValvaRia.Spirallo2.Providers.Interfaces;
using ValvaRia.Spirallo2.Services;

namespace ValvaRia.Spirallo2.Features.Report
{
    public class MeasurementReportDataProviderFactory : IMeasurementReportDataProviderFactory
    {
        private readonly ILogger<MeasurementReportDataProvider> _logger;
        private readonly IColorMapService _colorMapService;

        public MeasurementReportDataProviderFactory(ILogger<MeasurementReportDataProvider> logger, IColorMapService colorMapService)
        {
            _logger = logger;
            _colorMapService = colorMapService;
        }

        public MeasurementReportDataProvider? Create(ValvaRia.Spirallo2.Models.Measurement measurement, ISpiralloApplicationSettingsProvider applicationSettingsProvider, IPrintingDataProvider printingDataProvider, IContractorDataProvider contractorDataProvider, ReportSettings settings)
        {
            // Returns null rather than throwing when the measurement is missing, has no paths, is
            // not Completed, or any provider is missing. Settings is not checked here, so a null
            // one reaches the constructor and throws there.
            if (measurement is null || measurement.Paths is null || measurement.Status != ValvaRia.Spirallo2.Models.MeasurementStatus.Completed || applicationSettingsProvider is null || printingDataProvider is null || contractorDataProvider is null)
            {
                return null;
            }

            // If the color map's palette is null, the provider loads the embedded palette itself.
            return new MeasurementReportDataProvider(measurement, applicationSettingsProvider, printingDataProvider, contractorDataProvider, settings, _logger, _colorMapService.PaletteBitmap);
        }
    }
}

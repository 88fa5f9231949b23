/*
 * Builds a measurement report in the background whenever the selected measurement changes, and
 * offers printing and CSV export of the same data. Setting SelectedMeasurement cancels any running
 * job, clears the current document and starts GenerateReportAsync. That method snapshots the
 * inputs, asks the factory for a data provider on a thread-pool thread and builds a
 * SpiralloReportDocument from it. Assigning ReportDocument disposes the previous document and
 * recomputes HasReport and StatusMessage. One CancellationTokenSource is shared by selection
 * changes, CancelGeneration and Dispose to stop the job in progress.
 */
using DevExpress.Mvvm.DataAnnotations;
using LaserScan.Reporting.Engine;
using LaserScan.Reporting.Engine.Contracts;
using Microsoft.Extensions.Logging;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Features.Report;
using ValvaRia.Interfaces;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;

namespace ValvaRia.Spirallo2.ViewModels
{
    /// <summary>
    /// The DevExpress POCO subclass adds change notification to the virtual properties and calls
    /// the OnReportDocumentChanged and OnSelectedMeasurementChanged callbacks by naming convention.
    /// </summary>
    [POCOViewModel]
    public class ReportTabViewModel : IDisposable
    {
        /// <summary>
        /// Passed as the context key to the translation lookup in OnReportDocumentChanged.
        /// </summary>
        private const string CLASS_NAME = "ValvaRia.Spirallo2.ViewModels.ReportTabViewModel";

        /// <summary>
        /// These providers stay null when the parameterless constructor is used; ExportToCsv
        /// returns early in that case.
        /// </summary>
        private readonly ISpiralloApplicationSettingsProvider? _spiralloApplicationSettingsProvider;
        private readonly IPrintingDataProvider? _printingDataProvider;
        private readonly IContractorDataProvider? _contractorDataProvider;
        private readonly ILogger<ReportTabViewModel>? _logger;
        private readonly ITranslation _translation;
        private readonly IWinFormsDialogService _dialogService;
        private readonly IMeasurementReportDataProviderFactory _dataProviderFactory;
        /// <summary>
        /// Replaced at the start of each generation; cancelled by a selection change,
        /// CancelGeneration or Dispose.
        /// </summary>
        private CancellationTokenSource? _cts;

        public virtual ReportSettings Settings { get; set; } = new ReportSettings();

        // Parameterless constructor satisfies DevExpress POCO ViewModel
        public ReportTabViewModel() { }

        public ReportTabViewModel(
            ILogger<ReportTabViewModel>? logger,
            ITranslation translation,
            IWinFormsDialogService dialogService,
            IMeasurementReportDataProviderFactory dataProviderFactory,
            ISpiralloApplicationSettingsProvider spiralloApplicationSettingsProvider,
            IPrintingDataProvider printingDataProvider,
            IContractorDataProvider contractorDataProvider)
        {
            _spiralloApplicationSettingsProvider = spiralloApplicationSettingsProvider ?? throw new ArgumentNullException(nameof(spiralloApplicationSettingsProvider));
            _printingDataProvider = printingDataProvider ?? throw new ArgumentNullException(nameof(printingDataProvider));
            _contractorDataProvider = contractorDataProvider ?? throw new ArgumentNullException(nameof(contractorDataProvider));
            _logger = logger;
            _translation = translation ?? throw new ArgumentNullException(nameof(translation));
            _dialogService = dialogService;
            _dataProviderFactory = dataProviderFactory;
            // Example: a Unit of "mm" is non-empty and not "m", so UnitMM becomes false; a null,
            // empty or "m" unit keeps the default.
            if (spiralloApplicationSettingsProvider?.SpiralloApplicationSettings?.Unit is { Length: > 0 } unit and not "m")
                Settings.UnitMM = false;
        }

        // ── Properties ────────────────────────────────────────────────────────

        public virtual bool IsGenerating { get; set; }

        // True while a report document is available.
        public virtual bool HasReport { get; protected set; }

        // Non-null when the report cannot be generated because there is no scan data.
        public virtual string? StatusMessage { get; protected set; }

        /// <summary>
        /// Each assignment runs OnReportDocumentChanged, which disposes the document being
        /// replaced.
        /// </summary>
        public virtual ISpiralloReportDocument? ReportDocument { get; protected set; }

        public virtual Measurement? SelectedMeasurement { get; set; }

        /// <summary>
        /// The view model owns each document, so the outgoing one is disposed here. StatusMessage
        /// is set only when a document exists but reports empty scan data; a null document clears
        /// it.
        /// </summary>
        protected void OnReportDocumentChanged(ISpiralloReportDocument? oldValue)
        {
            oldValue?.Dispose();
            HasReport = ReportDocument != null;
            StatusMessage = ReportDocument?.HasEmptyScanData == true
                ? _translation.Msg(CLASS_NAME, "MsgNoScanData",
                    "No scan data available - the report cannot be generated for this measurement.")
                : null;
        }

        protected void OnSelectedMeasurementChanged()
        {
            // Cancelling first stops a result for the old measurement from being assigned later.
            // Resetting IsGenerating is required, or the guard in GenerateReportAsync would skip
            // the new run.
            _cts?.Cancel();
            IsGenerating = false;
            ReportDocument = null;
            HasReport = false;
            if (SelectedMeasurement != null)
                _ = GenerateReportAsync();
        }

        // ── Commands ──────────────────────────────────────────────────────────

        public async Task GenerateReportAsync()
        {
            if (IsGenerating) return;
            // The previous source is disposed before being replaced.
            _cts?.Dispose();
            _cts = new CancellationTokenSource();
            var token = _cts.Token;
            _logger?.LogInformation("Starting report generation.");
            IsGenerating = true;
            try
            {
                // Capture all POCO property values on the UI thread before dispatching
                // to the background thread — data retrieval must run off the UI thread.
                var settings = Settings;
                var measurement = SelectedMeasurement;
                var appSettingsProvider = _spiralloApplicationSettingsProvider;
                var printingProvider = _printingDataProvider;
                var contractorProvider = _contractorDataProvider;

                // The token only keeps the work from starting if it is already cancelled; the
                // factory and Build never observe it, so cancellation is checked again after the
                // await.
                var document = await Task.Run(() =>
                {
                    var dataProvider = _dataProviderFactory.Create(
                        measurement,
                        appSettingsProvider,
                        printingProvider,
                        contractorProvider,
                        settings);
                    // A null provider yields a null document, so HasReport becomes false and no
                    // status message is shown.
                    if (dataProvider == null)
                        return null;
                    var doc = new SpiralloReportDocument(_logger);
                    // The single provider object is passed for all five source parameters of
                    // Build.
                    doc.Build(dataProvider, dataProvider, dataProvider, dataProvider, dataProvider);
                    return doc;
                }, token);

                // If the job was cancelled while building, the finished document is discarded.
                // Otherwise a stale report could overwrite the state for the newly selected
                // measurement.
                if (token.IsCancellationRequested)
                {
                    document?.Dispose();
                    _logger?.LogInformation("Report generation was cancelled.");
                    return;
                }

                ReportDocument = document;
                _logger?.LogInformation("Report generation completed successfully.");
            }
            catch (OperationCanceledException)
            {
                _logger?.LogInformation("Report generation was cancelled.");
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Report generation failed.");
            }
            finally
            {
                // After a cancellation, IsGenerating was already reset by the cancelling code and
                // may belong to a newer run, so it is left untouched.
                if (!token.IsCancellationRequested)
                    IsGenerating = false;
            }
        }

        public void CancelGeneration()
        {
            _cts?.Cancel();
            _cts?.Dispose();
            // A running job keeps its captured token, so it still sees the cancellation after this
            // reset.
            _cts = null;
            IsGenerating = false;
        }

        public void Dispose()
        {
            _cts?.Cancel();
            _cts?.Dispose();
            _cts = null;
            // The document is disposed without clearing the property.
            ReportDocument?.Dispose();
        }

        public void Print()
        {
            if (ReportDocument == null) return;
            // Returns quietly if the user dismisses the printer picker.
            if (!_dialogService.TryPickPrinterName(out var printerName)) return;
            ReportDocument.Print(printerName);
        }

        public void ExportToCsv()
        {
            // Paths are required because the CSV provider wraps them alongside the report data.
            if (SelectedMeasurement?.Paths == null || _spiralloApplicationSettingsProvider == null
                || _printingDataProvider == null || _contractorDataProvider == null) return;
            if (!_dialogService.TrySaveFile("Export to CSV", "CSV File (*.csv)|*.csv", "SpiralLaserReport", out var filePath))
                return;
            try
            {
                // Unlike report generation, the provider here is built synchronously on the
                // calling thread from the current Settings.
                var dataProvider = _dataProviderFactory.Create(
                    SelectedMeasurement,
                    _spiralloApplicationSettingsProvider,
                    _printingDataProvider,
                    _contractorDataProvider,
                    Settings);
                if (dataProvider == null)
                {
                    _logger?.LogWarning("Cannot export: data provider could not be created for measurement {MeasurementId}.", SelectedMeasurement.MeasurementId);
                    return;
                }
                CsvReportExporter.Export(
                    new SpiralloCsvExportDataProvider(dataProvider, SelectedMeasurement.Paths),
                    filePath);
                _logger?.LogInformation("CSV export completed: {FilePath}", filePath);
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "CSV export failed for measurement {MeasurementId}.", SelectedMeasurement!.MeasurementId);
                // The error is shown to the user as well as logged, whereas failures in report
                // generation are only logged.
                _dialogService.ShowError("CSV export failed. See log for details.");
            }
        }
    }
}

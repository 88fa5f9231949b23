/*
 * Lets the user set report options, generate a report through ReportTabViewModel, and preview,
 * print or export the result. The translating constructor resolves the view model from
 * Program.ServiceProvider, builds a hidden status overlay inside rightPanel, binds controls and
 * commands, then wires the zoom and resize handlers. Triggers carry the view model's IsGenerating,
 * ReportDocument and StatusMessage into the button swap, the busy panel, the preview's
 * PrintingSystem and the status overlay. On Load, OnTabActivated starts generation if a
 * measurement is selected and no report exists yet.
 */
using DevExpress.Utils.MVVM;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValvaRia.Interfaces;
using ValvaRia.Spirallo2.Features.Report;
using ValvaRia.Spirallo2.ViewModels;
using ValvaRia.UIExtensions;

namespace ValvaRia.Spirallo2.Views {
    public partial class ReportTabView : XtraUserControl {
        /// <summary>
        /// Scope key passed to every Txt and SetTextRanorex call, so the translation keys are
        /// looked up under this class.
        /// </summary>
        private const string CLASS_NAME = "ValvaRia.Spirallo2.Views.ReportTabView";
        private readonly ILogger<ReportTabView>? _logger;
        private readonly ITranslation? _translation;
        private readonly PanelControl? _statusPanel;
        private readonly LabelControl? _statusLabel;

        private MVVMContextFluentAPI<ReportTabViewModel> ViewModel =>
            reportMvvmContext.OfType<ReportTabViewModel>();

        /// <summary>
        /// Only builds the designer controls: no translations, view model or bindings. The status
        /// fields are forced to null, which is why OnStatusMessageChanged checks them for null.
        /// </summary>
        public ReportTabView() {
            InitializeComponent();
            _statusPanel = null!;
            _statusLabel = null!;
        }

        /// <summary>
        /// InitializeComponent must run before translations, the status overlay and bindings,
        /// because all of them use the designer's controls.
        /// </summary>
        public ReportTabView(ITranslation translation, ILogger<ReportTabView>? logger = null) {
            _translation = translation ?? throw new ArgumentNullException(nameof(translation));
            _logger = logger;

            InitializeComponent();
            InitializeTranslations();

            // In design mode the view model is not set, so the designer never touches
            // Program.ServiceProvider.
            if (!reportMvvmContext.IsDesignMode) {
                reportMvvmContext.SetViewModel(typeof(ReportTabViewModel), Program.ServiceProvider.GetRequiredService<ReportTabViewModel>());
            }

            // The label fills the panel and is centred and wrapped, so a long message stays
            // readable in the middle of the preview area.
            _statusLabel = new LabelControl {
                AutoSizeMode = LabelAutoSizeMode.None,
                Dock = DockStyle.Fill
            };
            _statusLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            _statusLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            _statusLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;

            // Starts hidden. It is added after the designer's children and brought to front, so
            // when shown it covers both the preview and the busy panel.
            _statusPanel = new PanelControl {
                Dock = DockStyle.Fill,
                Visible = false
            };
            _statusPanel.Controls.Add(_statusLabel);
            rightPanel.Controls.Add(_statusPanel);
            _statusPanel.BringToFront();

            BindViewModel();
            // Raised again after the overlay, so the zoom buttons stay clickable on top of it.
            zoomPlusBtn.BringToFront();
            zoomMinusBtn.BringToFront();

            // Each click steps the zoom by 0.1, for example from 1.0 to 1.1.
            zoomPlusBtn.Click += (s, e) => {
                documentPreview.Zoom += 0.1f;
            };

            zoomMinusBtn.Click += (s, e) => {
                documentPreview.Zoom -= 0.1f;
            };

            // Keeps the page width filling the preview whenever the control is resized.
            documentPreview.Resize += (s, e) => FitPreviewToPageWidth();
            Load += (s, e) => OnTabActivated();
        }

        public ReportTabViewModel GetViewModel() {
            return reportMvvmContext.GetViewModel<ReportTabViewModel>();
        }

        /// <summary>
        /// Returns early when there is no translation, as with the parameterless constructor. Each
        /// Txt call gives a key and an English fallback.
        /// </summary>
        private void InitializeTranslations() {
            if (_translation is null) {
                return;
            }

            generateBtn.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtGenerateReport", "Generate Report"), CLASS_NAME, "TxtGenerateReport");
            printBtn.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtPrint", "Print"), CLASS_NAME, "TxtPrint");
            exportBtn.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtExportToExcel", "Export to Excel"), CLASS_NAME, "TxtExportToExcel");
            cancelGenerationBtn.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtCancel", "Cancel"), CLASS_NAME, "TxtCancel");

            showImgOvalityChk.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtOvalityImage", "Ovality image"), CLASS_NAME, "TxtOvalityImage");
            showImgDiameterChk.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtDiameterImage", "Diameter image"), CLASS_NAME, "TxtDiameterImage");
            showImgCapacityChk.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtCapacityImage", "Capacity image"), CLASS_NAME, "TxtCapacityImage");

            grpSettings.Text = _translation.Txt(CLASS_NAME, "TxtSettings", "Settings");
            grpImages.Text = _translation.Txt(CLASS_NAME, "TxtImages", "Images");
            grpDiameter.Text = _translation.Txt(CLASS_NAME, "TxtDiameter", "Diameter");
            grpFormat.Text = _translation.Txt(CLASS_NAME, "TxtFormat", "Format");
            grpUnit.Text = _translation.Txt(CLASS_NAME, "TxtUnit", "Unit");
            grpActions.Text = _translation.Txt(CLASS_NAME, "TxtActions", "Actions");
            offsetLabel.Text = _translation.Txt(CLASS_NAME, "TxtVertAxisOffset", "Vert. Axis Offset (%):");
            ovalityLimitLabel.Text = _translation.Txt(CLASS_NAME, "TxtOvalityLimit", "Ovality Limit (%):");

            busyLabel.Text = _translation.Txt(CLASS_NAME, "TxtGeneratingReport", "Generating report...");
            // Index 0 is Median and index 1 is Mean in the designer's item order. Reordering those
            // items would mislabel them.
            diamRefRadio.Properties.Items[0].Description = _translation.Txt(CLASS_NAME, "TxtMedian", "Median");
            diamRefRadio.Properties.Items[1].Description = _translation.Txt(CLASS_NAME, "TxtMean", "Mean");
        }

        /// <summary>
        /// Skipped in design mode, where no view model is set.
        /// </summary>
        private void BindViewModel() {
            if (reportMvvmContext.IsDesignMode) {
                return;
            }

            // Action Buttons 
            ViewModel.BindCommand(generateBtn, vm => vm.GenerateReportAsync());
            ViewModel.BindCommand(cancelGenerationBtn, vm => vm.CancelGeneration());
            ViewModel.BindCommand(printBtn, vm => vm.Print());
            ViewModel.BindCommand(exportBtn, vm => vm.ExportToCsv());

            // Input Controls - RadioGroups
            ViewModel.SetTrigger(vm => vm.IsGenerating, OnIsGeneratingChanged);
            // Each radio group's EditValue is its item's bool value: true for A4, m and Median,
            // false otherwise.
            ViewModel.SetBinding(pageA4Radio, pageA4 => pageA4.EditValue, vm => vm.Settings.PageA4);
            ViewModel.SetBinding(unitMmRadio, unitMm => unitMm.EditValue, vm => vm.Settings.UnitMM);
            ViewModel.SetBinding(diamRefRadio, diamRef => diamRef.EditValue, vm => vm.Settings.MedianAsReferenceLine);

            // Checkboxes
            ViewModel.SetBinding(showImgOvalityChk, chk => chk.Checked, vm => vm.Settings.ShowImgOvality);
            ViewModel.SetBinding(showImgDiameterChk, chk => chk.Checked, vm => vm.Settings.ShowImgDiameter);
            ViewModel.SetBinding(showImgCapacityChk, chk => chk.Checked, vm => vm.Settings.ShowImgCapacity);

            // Spin Controls
            ViewModel.SetBinding(ovalityLimitSpin, item => item.Value, vm => vm.Settings.OvalityLimitPC);

            ViewModel.SetBinding(offsetSpin, item => item.Value, vm => vm.Settings.VerticalAxisScaleOffset);

            // Document Preview Trigger
            ViewModel.SetTrigger(vm => vm.ReportDocument, OnReportDocumentChanged);
            ViewModel.SetTrigger(vm => vm.StatusMessage, OnStatusMessageChanged);
            ViewModel.SetBinding(busyPanel, panel => panel.Visible, vm => vm.IsGenerating);
        }

        /// <summary>
        /// Generates only when all three conditions hold: no report yet, nothing generating, and a
        /// measurement selected. The task is discarded, so its errors are handled inside
        /// GenerateReportSafeAsync.
        /// </summary>
        public void OnTabActivated() {
            var vm = reportMvvmContext.GetViewModel<ReportTabViewModel>();
            if (!vm.HasReport && !vm.IsGenerating && vm.SelectedMeasurement != null) {
                _ = GenerateReportSafeAsync(vm);
            }
        }

        /// <summary>
        /// Logs any exception if a logger was given. Either way the exception is not rethrown, so
        /// the discarded task never faults.
        /// </summary>
        private async Task GenerateReportSafeAsync(ReportTabViewModel vm) {
            try {
                await vm.GenerateReportAsync();
            }
            catch (Exception ex) {
                _logger?.LogError(ex, "Failed to generate report.");
            }
        }
        /// <summary>
        /// A created handle is needed before BeginInvoke. The call is posted so the zoom runs after
        /// the current layout or document change. The checks are repeated inside because the
        /// control may be disposed before the delegate runs.
        /// </summary>
        private void FitPreviewToPageWidth() {
            if (IsDisposed || !IsHandleCreated || documentPreview.IsDisposed || documentPreview.PrintingSystem is null) {
                return;
            }

            BeginInvoke(new Action(() => {
                if(IsDisposed|| documentPreview.IsDisposed|| documentPreview.PrintingSystem is null) {
                    return;
                }
                documentPreview.ExecCommand(PrintingSystemCommand.ZoomToPageWidth);
            }));
        }

        private void OnIsGeneratingChanged(bool isGen) {
            generateBtn.Visible = !isGen;
            cancelGenerationBtn.Visible = isGen;
        }

        /// <summary>
        /// A null document leaves the previous PrintingSystem in the preview.
        /// </summary>
        private void OnReportDocumentChanged(ISpiralloReportDocument? doc) {
            if(doc != null) {
                documentPreview.PrintingSystem = doc.PrintingSystem;
                FitPreviewToPageWidth();
            }
        }

        /// <summary>
        /// A null or empty message hides the overlay, and a null message becomes empty text.
        /// </summary>
        private void OnStatusMessageChanged(string msg) {
            if(_statusPanel is not null) {
                _statusPanel.Visible = !string.IsNullOrEmpty(msg);
            }
            if(_statusLabel is not null) {
                _statusLabel.Text = msg ?? string.Empty;
            }
        }
    }
}

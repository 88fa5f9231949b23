/*
 * Hosts the measurement tab as a set of stacked panels (empty, completed, failed, recording,
 * processing) and shows one of them from the view model's CurrentViewState and its selection
 * flags. The constructor takes the RecordingTabViewModel from Program.ServiceProvider and hands it
 * to the MVVMContext. Outside design mode it then binds labels and button visibility, registers
 * triggers that re-run ApplyViewState, listens for network changes, and applies viewer-mode
 * styling. Button clicks call async view-model operations with a progress callback;
 * UpdateMainProgress moves each report onto the UI thread, where it sets the progress value and
 * the remaining-time text. OnHandleDestroyed removes the event subscriptions made by this control
 * and calls OnDestroy on the view model.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using System;
using System.Drawing;
using System.Windows.Forms;
using ValvaRia.Spirallo2.ViewModels;
using ValvaRia.Spirallo2.Features;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Interfaces;
using ValvaRia.UIExtensions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.Drawing.Drawing2D;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;

namespace ValvaRia.Spirallo2.Views;

/// <summary>
/// Spirallo-tab: Empty-State → Recording → Processing.
/// UI-Schicht zwischen ViewModel und Formular.
/// </summary>
public class RecordingTabView : DevExpress.XtraEditors.XtraUserControl
{
    /// <summary>
    /// Section key for every Txt, Tip, SafeTxt and SetTextRanorex call, so changing it changes
    /// which translation entries are read.
    /// </summary>
    private const string CLASS_NAME = "ValvaRia.Spirallo2.Views.RecordingTabView";

    /// <summary>
    /// Optional, so every log call uses the null-conditional operator.
    /// </summary>
    private readonly ILogger<RecordingTabView>? _logger;
    /// <summary>
    /// Null only when the parameterless design-time constructor is used.
    /// </summary>
    private readonly ITranslation? _translation;
    /// <summary>
    /// Assigned only in InitializeBindings, so it stays null in design mode, and the public entry
    /// points return early in that case.
    /// </summary>
    private RecordingTabViewModel? _viewModel;
    /// <summary>
    /// Filled by LoadRecordingButtonIcons and swapped onto the pause/resume button by
    /// UpdatePauseResumeButtonText; either may be null if its resource key is missing.
    /// </summary>
    private DevExpress.Utils.Svg.SvgImage? _pauseIcon;
    private DevExpress.Utils.Svg.SvgImage? _resumeIcon;
    /// <summary>
    /// Keeps the exact delegate so UnhookNetworkChangeListener can remove it from the static
    /// NetworkChange event.
    /// </summary>
    private NetworkAddressChangedEventHandler? _networkAddressChangedHandler;
    /// <summary>
    /// Replaced on each network event; cancelling it stops both the pending debounce delay and a
    /// running reconnect.
    /// </summary>
    private CancellationTokenSource? _networkChangeCts;
    /// <summary>
    /// True while an ApplyViewState call is queued, so several ScheduleApplyViewState calls in a
    /// row produce only one queued call.
    /// </summary>
    private bool _applyViewStatePending;
    /// <summary>
    /// Its IsViewerMode flag decides whether buttons get the disabled viewer styling and whether
    /// the MQTT blocked appearance is skipped.
    /// </summary>
    private readonly IValvaRiaLicenseProvider? _licenseProvider;

    /// <summary>
    /// Owns the MVVMContext and is disposed in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Holds the view model instance that the fluent bindings and triggers in InitializeBindings
    /// are built on.
    /// </summary>
    private DevExpress.Utils.MVVM.MVVMContext recordingMvvmContext;
    internal DevExpress.XtraEditors.PanelControl panelProcessing;
    internal System.Windows.Forms.PictureBox pictureBoxBusyAnimation;
    internal DevExpress.XtraEditors.LabelControl labelProcessingStatus;
    internal DevExpress.XtraEditors.LabelControl labelProcessingSubtitle;
    internal DevExpress.XtraEditors.LabelControl labelEstimatedTime;
    internal DevExpress.XtraEditors.ProgressBarControl progressBarMain;
    internal DevExpress.XtraEditors.PanelControl panelEmptyState;
    internal System.Windows.Forms.TableLayoutPanel tableLayoutEmptyState;
    internal DevExpress.XtraEditors.PanelControl panelEmptyStateIcon;
    internal DevExpress.XtraEditors.LabelControl labelEmptyStateIcon;
    internal DevExpress.XtraEditors.LabelControl labelEmptyStateTitle;
    internal DevExpress.XtraEditors.LabelControl labelEmptyStateDescription;
    internal System.Windows.Forms.FlowLayoutPanel flowPanelEmptyStateButtons;
    internal DevExpress.XtraEditors.SimpleButton btnEmptyStateStart;
    internal DevExpress.XtraEditors.SimpleButton btnEmptyStateImport;
    internal DevExpress.XtraEditors.SimpleButton btnReadyForProcessingProcess;
    internal DevExpress.XtraEditors.PanelControl panelEmptyStateTip;
    internal System.Windows.Forms.FlowLayoutPanel flowLayoutTipContent;
    internal DevExpress.XtraEditors.LabelControl labelEmptyStateTipIcon;
    internal DevExpress.XtraEditors.LabelControl labelEmptyStateTipText;
    internal DevExpress.XtraEditors.PanelControl panelRecording;
    internal DevExpress.XtraEditors.PanelControl panelRecordingArea;
    internal DevExpress.XtraEditors.PanelControl panelRecordingControls;
    internal System.Windows.Forms.FlowLayoutPanel flowPanelRecordingButtons;
    internal DevExpress.XtraEditors.SimpleButton btnRecordingPauseResume;
    internal DevExpress.XtraEditors.SimpleButton btnRecordingStop;
    private DevExpress.XtraEditors.PanelControl panelCompleted;
    private DevExpress.XtraEditors.LabelControl labelCompletedDescription;
    private DevExpress.XtraEditors.SimpleButton btnCompletedReprocess;
    internal DevExpress.XtraEditors.PanelControl panelFailedState;
    internal System.Windows.Forms.TableLayoutPanel tableLayoutFailedState;
    internal DevExpress.XtraEditors.PanelControl panelFailedStateIcon;
    internal DevExpress.XtraEditors.LabelControl labelFailedStateIcon;
    internal DevExpress.XtraEditors.LabelControl labelFailedStateTitle;
    internal DevExpress.XtraEditors.LabelControl labelFailedStateDescription;
    internal System.Windows.Forms.FlowLayoutPanel flowPanelFailedStateButtons;
    internal DevExpress.XtraEditors.SimpleButton btnFailedStateReprocess;
    internal DevExpress.XtraEditors.SimpleButton btnFailedStateStart;
    internal DevExpress.XtraEditors.SimpleButton btnFailedStateImport;

    /// <summary>Text that is set as the tooltip of the manual-start buttons while MQTT auto-trigger is active.</summary>
    private string _mqttAutoTriggerBlockedTooltip = string.Empty;

    /// <summary>
    /// Ereignis das ausgelöst wird wenn die Recording-View aktiviert wird.
    /// </summary>
    public event EventHandler? RecordingStarted;

    /// <summary>
    /// Design-Time-Konstruktor für Visual Studio Designer
    /// </summary>
    public RecordingTabView()
    {
        // Used only by the designer: no translation, license provider or view model is set, so the
        // null-guarded methods do nothing.
        InitializeComponent();
    }

    /// <summary>
    /// Konstruktor für den ValvaRia.Spirallo2 Services.
    /// </summary>
    public RecordingTabView(ITranslation translation, IValvaRiaLicenseProvider licenseProvider, ILogger<RecordingTabView>? logger = null)
    {
        // Translation and license provider are required here; only the logger may be null.
        _translation = translation ?? throw new ArgumentNullException(nameof(translation));
        _licenseProvider = licenseProvider ?? throw new ArgumentNullException(nameof(licenseProvider));
        _logger = logger;

        // Must come first, because every call below uses controls that InitializeComponent
        // creates.
        InitializeComponent();
        InitializeTranslations();
        // Runs before InitializeBindings, because the IsPaused trigger assigns these icons.
        LoadRecordingButtonIcons();

        // Setze den ViewModel explizit aus dem ServiceProvider (nicht über DataContainer)
        recordingMvvmContext.SetViewModel(typeof(RecordingTabViewModel), Program.ServiceProvider.GetRequiredService<RecordingTabViewModel>());

        // Konfiguriere das processingPanel mit DevExpress Styling
        SetupProcessingPanel();

        // InitializeBindings reads the view model set just above, so it must stay after
        // SetViewModel.
        if (!recordingMvvmContext.IsDesignMode)
        {
            InitializeBindings();
            HookNetworkChangeListener();
            // Runs after the bindings. UpdateManualStartBlockedAppearance returns early in viewer
            // mode, so it does not overwrite the disabled styles applied here.
            ApplyViewerModeRestrictions();
        }
    }

    private void InitializeTranslations()
    {
        // Without a translation service, the designer texts stay in place.
        if (_translation == null)
        {
            return;
        }

        // Txt takes the section, key and an English fallback; SetTextRanorex receives the
        // resulting text plus the same section and key.
        btnRecordingPauseResume.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtPause", "Pause"), CLASS_NAME, "TxtPause");
        btnRecordingStop.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtStop", "Stop"), CLASS_NAME, "TxtStop");
        btnEmptyStateStart.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtStartMeasurement", "Start Measurement"), CLASS_NAME, "TxtStartMeasurement");
        btnEmptyStateImport.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtImportMeasurement", "Import Measurement"), CLASS_NAME, "TxtImportMeasurement");
        btnFailedStateReprocess.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtReProcessMeasurement", "Re-Process Measurement"), CLASS_NAME, "TxtReProcessMeasurement");
        btnFailedStateStart.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtStartMeasurement", "Start Measurement"), CLASS_NAME, "TxtStartMeasurement");
        btnFailedStateImport.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtImportMeasurement", "Import Measurement"), CLASS_NAME, "TxtImportMeasurement");
        btnCompletedReprocess.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtReProcessMeasurement", "Re-Process Measurement"), CLASS_NAME, "TxtReProcessMeasurement");
        btnReadyForProcessingProcess.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtProcessMeasurement", "Process Measurement"), CLASS_NAME, "TxtProcessMeasurement");
        labelFailedStateTitle.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtMeasurementFailed", "Measurement Failed"), CLASS_NAME, "TxtMeasurementFailed");
        // The tip and the processing subtitle are set through Text directly rather than through
        // SetTextRanorex.
        labelEmptyStateTipText.Text = _translation.Txt(CLASS_NAME, "TxtTipStartMeasurement", "Tip: To start measurement, press Start here and then use the controller to begin moving the crawler.");
        labelProcessingSubtitle.Text = _translation.Txt(CLASS_NAME, "TxtAnalyzingData", "Analyzing laser measurement data...");

        // Stored rather than shown now; UpdateManualStartBlockedAppearance puts it on the Start
        // buttons only while manual start is blocked.
        _mqttAutoTriggerBlockedTooltip = _translation.Tip(CLASS_NAME, "TipMqttAutoTriggerActive", "Disable MQTT Auto-Trigger in Settings to start measurement manually");
    }

    protected override void OnHandleCreated(EventArgs e)
    {
        // The size handler is attached once the handle exists, and CenterTipContent runs once so
        // the first layout is centered before any resize.
        base.OnHandleCreated(e);
        panelEmptyStateTip.SizeChanged += OnTipPanelSizeChanged;
        CenterTipContent();
    }

    protected override void OnHandleDestroyed(EventArgs e)
    {
        // Removes every subscription this control adds elsewhere (the static StyleChanged event,
        // the network event, the tip SizeChanged) before the view model is told to clean up.
        // Removing a handler that was never added has no effect.
        DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged -= OnLookAndFeelStyleChanged;
        UnhookNetworkChangeListener();
        panelEmptyStateTip.SizeChanged -= OnTipPanelSizeChanged;
        _viewModel?.OnDestroy();
        base.OnHandleDestroyed(e);
    }

    private void OnLookAndFeelStyleChanged(object sender, EventArgs e)
    {
        // Outside viewer mode a skin change needs no action here. In viewer mode the disabled
        // button styles are applied again after each look-and-feel change.
        if (_licenseProvider?.IsViewerMode == true)
        {
            ApplyViewerModeDisabledStyles();
        }
    }

    /// <summary>
    /// Subscribes to Windows network-change events. When the adapter (re)connects
    /// — for example when the sensor head is plugged in after the program started —
    /// the video grabber is asked to reconnect to its source so video becomes
    /// available without restarting the application.
    /// </summary>
    private void HookNetworkChangeListener()
    {
        // NetworkChange can raise this event off the UI thread, so the handler only checks state
        // and queues the work with BeginInvoke.
        _networkAddressChangedHandler = (s, e) =>
        {
            // Ignores events that arrive after disposal, before the handle exists, or in design
            // mode where no view model was bound.
            if (IsDisposed || !IsHandleCreated || _viewModel == null) return;

            // Debounce bursts of network-change events and replace any in-flight reconnect
            _networkChangeCts?.Cancel();
            // The previous source is cancelled before it is disposed, so a queued delay still
            // waiting on it ends with OperationCanceledException.
            _networkChangeCts?.Dispose();
            // Each event gets a fresh token that is captured by the queued lambda, so only the
            // latest event's work survives.
            _networkChangeCts = new CancellationTokenSource();
            var token = _networkChangeCts.Token;

            // The async lambda starts on the UI thread, and its awaits resume there through the
            // WinForms synchronization context, so panelRecording.Handle is read on the right
            // thread.
            BeginInvoke(new System.Action(async () =>
            {
                // 500 ms debounce. If three events arrive 100 ms apart, the first two delays are
                // cancelled and only the last one reconnects, 500 ms after it arrived.
                try { await Task.Delay(500, token); }
                catch (System.OperationCanceledException) { return; }
                // Checked again after the delay, because the control may have been disposed or a
                // newer event may have cancelled the token in the meantime.
                if (IsDisposed || token.IsCancellationRequested || _viewModel == null) return;
                // The handle is handed over again before the refresh so the grabber renders into
                // the current recording panel.
                _viewModel.LiveVideoPanelHandle = panelRecording.Handle;
                // The same token is passed on, so a newer network event can also cancel a refresh
                // that is still running.
                await _viewModel.RefreshVideoGrabberWarmUpAsync(token);
            }));
        };

        // The event is static and holds this control alive until UnhookNetworkChangeListener
        // removes the handler.
        NetworkChange.NetworkAddressChanged += _networkAddressChangedHandler;
    }

    private void UnhookNetworkChangeListener()
    {
        // The null check and the reset below make repeated calls harmless.
        if (_networkAddressChangedHandler != null)
        {
            NetworkChange.NetworkAddressChanged -= _networkAddressChangedHandler;
            _networkAddressChangedHandler = null;
        }

        // Aborts any debounce or refresh still in flight, so no queued work touches a destroyed
        // handle.
        _networkChangeCts?.Cancel();
        _networkChangeCts?.Dispose();
        _networkChangeCts = null;
    }

    /// <summary>
    /// Re-centers the tip content whenever the tip panel is resized.
    /// </summary>
    private void OnTipPanelSizeChanged(object? sender, EventArgs e) => CenterTipContent();

    /// <summary>
    /// Horizontally centers the tip icon + text inside its panel.
    /// The flow panel grows to its content width (AutoSize), then Left is set so
    /// the icon starts where the text block is centered inside the panel.
    /// </summary>
    private void CenterTipContent()
    {
        // Forces the AutoSize flow panel to measure its children now, so Width is current before
        // it is read.
        flowLayoutTipContent.PerformLayout();
        // Example: a 720 px client width and 550 px of content give Left = 85. Math.Max keeps Left
        // at 0 when the content is wider than the panel.
        flowLayoutTipContent.Left = Math.Max(0,
            (panelEmptyStateTip.ClientSize.Width - flowLayoutTipContent.Width) / 2);
    }

    /// <summary>
    /// Loads the "no measurement selected" SVG icon from the embedded resources.
    /// </summary>
    private static DevExpress.Utils.Svg.SvgImage? LoadNoMeasurementSelectedSvg()
    {
        // The SVG is read from this assembly's manifest resources, not from the .resx.
        var assembly = System.Reflection.Assembly.GetExecutingAssembly();
        // Icon embedded as MANIFEST, logical name: "ValvaRia.Spirallo2.Resources.no_measurement_selected.svg"
        using var svgStream = assembly.GetManifestResourceStream("ValvaRia.Spirallo2.Resources.no_measurement_selected.svg");
        // A missing resource gives null, and the empty-state icon then shows no image while no
        // measurement is selected.
        if (svgStream == null) return null;
        // FromStream reads the stream during the call; the using declaration disposes it when the
        // method returns.
        return DevExpress.Utils.Svg.SvgImage.FromStream(svgStream);
    }

    private void LoadRecordingButtonIcons()
    {
        // Reads the same .resx the designer code uses. GetObject returns null for a key that is
        // not present.
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordingTabView));
        _pauseIcon = (DevExpress.Utils.Svg.SvgImage?)resources.GetObject("btnRecordingPauseResume.ImageOptions.SvgImage");
        _resumeIcon = (DevExpress.Utils.Svg.SvgImage?)resources.GetObject("btnRecordingResume.ImageOptions.SvgImage");
    }

    /// <summary>
    /// Starts the video grabber so it is already initialized when recording begins.
    /// </summary>
    private void TriggerVideoGrabberWarmUp()
    {
        // Without a view model there is no grabber to warm up, so the method only logs a warning.
        if (_viewModel == null)
        {
            _logger?.LogWarning("TriggerVideoGrabberWarmUp: _viewModel is null, skipping warm-up");
            return;
        }

        // Reading Handle creates the panel's window handle if it does not exist yet, so the
        // grabber always gets a valid target.
        _viewModel.LiveVideoPanelHandle = panelRecording.Handle;
        _logger?.LogInformation("TriggerVideoGrabberWarmUp: starting warm-up with panel handle {Handle}", panelRecording.Handle);
        // The task is discarded, so any exception it throws is not observed here.
        _ = _viewModel.WarmUpVideoGrabberAsync();
    }

    /// <summary>
    /// Gibt das ViewModel zurück (für Messagebridge-Integration).
    /// </summary>
    public RecordingTabViewModel? GetViewModel()
    {
        // Reads from the MVVMContext directly rather than from the cached _viewModel field.
        return recordingMvvmContext.GetViewModel<RecordingTabViewModel>();
    }

    /// <summary>
    /// Gibt den Handle des Video-Mittelvorschau-Panels zurück.
    /// </summary>
    public IntPtr PanelRecordingHandle => panelRecording.Handle;

    /// <summary>
    /// Aktualisiert den aktuellen Messmodus in diesem View.
    /// </summary>
    public void UpdateCurrentMode(MeasurementMode mode)
    {
        // Without a bound view model the mode is dropped.
        if (_viewModel != null)
        {
            _viewModel.CurrentMode = mode;
        }
    }

    /// <summary>
    /// Starts the recording area panel
    /// </summary>
    public async Task StartRecording()
    {
        if (_viewModel == null) return;

        // The handle is set before StartMeasurementAsync so the live video goes into
        // panelRecording.
        _viewModel.LiveVideoPanelHandle = panelRecording.Handle;
        await _viewModel.StartMeasurementAsync();
    }

    /// <summary>
    /// Halts the recording area panel and moves to the analysis state.
    /// </summary>
    public async Task StopRecordingAndProcess()
    {
        if (_viewModel == null) return;

        // Captured once, so every progress report measures elapsed time from the moment stopping
        // began.
        var startTime = DateTime.UtcNow;

        try
        {
            // The callback may run on a worker thread; UpdateMainProgress marshals itself to the
            // UI thread.
            await _viewModel.StopMeasurement(progressPercent =>
            {
                UpdateMainProgress(progressPercent, startTime);
            });
        }
        catch (Exception ex)
        {
            // Errors are logged and not rethrown, so callers such as OnStopClick never see them.
            _logger?.LogError(ex, "Error while stopping measurement.");
        }
        finally
        {
            // Runs whether StopMeasurement succeeded or threw, so the view model's post-stop reset
            // happens in both cases.
            _viewModel.ResetStateAfterStop();
        }
    }

    /// <summary>
    /// Wrapper for async operations with standardized error handling.
    /// </summary>
    private async Task ExecuteWithErrorHandlingAsync(Func<Task> action, string errorMessage)
    {
        // Used by the async void click handlers so an exception is logged with the given message
        // instead of escaping onto the UI thread.
        try
        {
            await action();
        }
        catch (Exception ex)
        {
            _logger?.LogError(ex, errorMessage);
        }
    }


    private void InitializeBindings()
    {
        // The typed fluent API that every SetBinding and SetTrigger below is registered on.
        var fluent = recordingMvvmContext.OfType<RecordingTabViewModel>();
        // The rest of this method uses _viewModel without a null check and assumes the context
        // returned an instance.
        _viewModel = recordingMvvmContext.GetViewModel<RecordingTabViewModel>();

        // Event Handler für manuelles Starten
        btnEmptyStateStart.Click += OnEmptyStateStartClick;

        // Empty-State: Import
        btnEmptyStateImport.Click += async (s, e) => await ImportMeasurementAndProcess();

        // Failed-State: Re-Process / Start / Import
        btnFailedStateReprocess.Click += async (s, e) => await ReprocessMeasurementAndProcess();
        // Shares the empty-state handler, so the failed-state Start button has the same
        // IsManualStartEnabled guard.
        btnFailedStateStart.Click += OnEmptyStateStartClick;
        btnFailedStateImport.Click += async (s, e) => await ImportMeasurementAndProcess();

        // Completed-State: Re-Process
        btnCompletedReprocess.Click += async (s, e) => await ReprocessMeasurementAndProcess();

        // Ready-For-Processing-State: Process on demand
        btnReadyForProcessingProcess.Click += async (s, e) => await ProcessMeasurementOnDemandAsync();

        // Pause/Resume Button
        btnRecordingPauseResume.Click += OnPauseResumeClick;

        // Stop Button
        btnRecordingStop.Click += OnStopClick;

        // Bind ProgressBar
        fluent.SetBinding(
            progressBarMain,
            pb => pb.EditValue,
            vm => vm.OverallProgress);

        // Bind Processing Status
        fluent.SetBinding(
            labelProcessingStatus,
            l => l.Text,
            vm => vm.ProcessingStatus);

        // Bind Empty State
        fluent.SetBinding(
            labelEmptyStateTitle,
            l => l.Text,
            vm => vm.EmptyStateTitle);

        // This and the other label bindings copy view-model strings into Text whenever the
        // property changes.
        fluent.SetBinding(
            labelEmptyStateDescription,
            l => l.Text,
            vm => vm.EmptyStateDescription);

        // Bind Completed State
        fluent.SetBinding(
            labelCompletedDescription,
            l => l.Text,
            vm => vm.CompletedStateDescription);

        // CanReprocess also drives btnFailedStateReprocess below, so both reprocess buttons appear
        // and disappear together.
        fluent.SetBinding(
            btnCompletedReprocess,
            b => b.Visible,
            vm => vm.CanReprocess);

        // The on-demand Process button starts hidden in the designer and becomes visible only
        // through this binding.
        fluent.SetBinding(
            btnReadyForProcessingProcess,
            b => b.Visible,
            vm => vm.CanProcessOnDemand);

        // With no measurement selected, the whole empty-state button row is hidden, whatever
        // CanStart says.
        fluent.SetBinding(
            flowPanelEmptyStateButtons,
            p => p.Visible,
            vm => vm.HasSelectedMeasurement);

        // Start and Import share the CanStart flag.
        fluent.SetBinding(
            btnEmptyStateStart,
            b => b.Visible,
            vm => vm.CanStart);

        // Same flag as Start, so Import cannot be visible on its own.
        fluent.SetBinding(
            btnEmptyStateImport,
            b => b.Visible,
            vm => vm.CanStart);

        // Bind Failed State
        fluent.SetBinding(
            labelFailedStateDescription,
            l => l.Text,
            vm => vm.FailedStateDescription);

        // Same flag as the completed-state reprocess button.
        fluent.SetBinding(
            btnFailedStateReprocess,
            b => b.Visible,
            vm => vm.CanReprocess);

        // The failed-state Start and Import buttons follow CanStartAfterFailure instead of
        // CanStart.
        fluent.SetBinding(
            btnFailedStateStart,
            b => b.Visible,
            vm => vm.CanStartAfterFailure);

        // Same flag as the failed-state Start button.
        fluent.SetBinding(
            btnFailedStateImport,
            b => b.Visible,
            vm => vm.CanStartAfterFailure);

        // Noch kein Messung in Pendelschleife geladen -> Anderes Icon anzeigen
        var noMeasurementSvg = LoadNoMeasurementSelectedSvg();
        // The designer's icon is captured before any swap and reused as the icon shown when a
        // measurement is selected.
        var hasMeasurementSvg = labelEmptyStateIcon.ImageOptions.SvgImage;
        // Set once, so both SVGs are drawn at 130×194 inside the 200×200 icon label.
        labelEmptyStateIcon.ImageOptions.SvgImageSize = new Size(130, 194);

        // Swaps between the captured designer icon and the embedded resource each time
        // HasSelectedMeasurement changes.
        fluent.SetTrigger(
            vm => vm.HasSelectedMeasurement,
            (hasMeasurement) =>
            {
                labelEmptyStateIcon.ImageOptions.SvgImage = hasMeasurement ? hasMeasurementSvg : noMeasurementSvg;
            });

        // Sicherstellung das direkt zu beginn das richtige Icon geladen wird
        labelEmptyStateIcon.ImageOptions.SvgImage = _viewModel.HasSelectedMeasurement ? hasMeasurementSvg : noMeasurementSvg;

        // Bind ViewState (IEnum) => Zeigt aktuelles Panel an
        fluent.SetTrigger(
            vm => vm.CurrentViewState,
            (_) => ApplyViewState(_viewModel!.CurrentViewState));

        // Each of the three selection flags queues an ApplyViewState instead of calling it, so a
        // change to several flags at once leads to one panel switch that reads all of them.
        fluent.SetTrigger(
            vm => vm.IsCompletedMeasurementSelected,
            (_) => ScheduleApplyViewState());

        fluent.SetTrigger(
            vm => vm.IsFailedMeasurementSelected,
            (_) => ScheduleApplyViewState());

        fluent.SetTrigger(
            vm => vm.IsReadyForProcessingMeasurementSelected,
            (_) => ScheduleApplyViewState());

        // Tip visibility depends on two flags, so both this trigger and the next one recompute it.
        fluent.SetTrigger(
            vm => vm.HasSelectedMeasurement,
            (_) => UpdateStartTipVisibility());

        fluent.SetTrigger(
            vm => vm.IsReadyForProcessingMeasurementSelected,
            (_) => UpdateStartTipVisibility());

        // The method group receives the new IsPaused value directly.
        fluent.SetTrigger(
            vm => vm.IsPaused,
            UpdatePauseResumeButtonText);

        // The flag is inverted, because the method takes "blocked" while the view model exposes
        // "enabled".
        fluent.SetTrigger(
            vm => vm.IsManualStartEnabled,
            isEnabled => UpdateManualStartBlockedAppearance(!isEnabled));

        // Applied once here so the Start buttons match the current flag before any change arrives.
        UpdateManualStartBlockedAppearance(!_viewModel.IsManualStartEnabled);

        UpdateStartTipVisibility();
        // Shows the right panel for the state the view model already has when binding finishes.
        ApplyViewState(_viewModel.CurrentViewState);

        // Pre-start the video grabber so it is already initialized when the user starts a measurement
        TriggerVideoGrabberWarmUp();
    }

    private void UpdateStartTipVisibility()
    {
        // With no view model, the tip is hidden.
        if (_viewModel == null)
        {
            panelEmptyStateTip.Visible = false;
            return;
        }

        // Show the tip only when a measurement is selected but there is nothing to process on demand
        panelEmptyStateTip.Visible = _viewModel.HasSelectedMeasurement
            && !_viewModel.IsReadyForProcessingMeasurementSelected;
    }

    /// <summary>
    /// Applies the MQTT-auto-trigger blocked appearance to the manual-start buttons (or restores it).
    /// </summary>
    private void UpdateManualStartBlockedAppearance(bool blocked)
    {
        // In viewer mode the buttons keep the disabled style from ApplyViewerModeDisabledStyles
        // and are not restyled here.
        if (_licenseProvider?.IsViewerMode == true)
        {
            return;
        }

        // An empty string clears the tooltip when manual start is allowed again.
        var tooltip = blocked ? _mqttAutoTriggerBlockedTooltip : string.Empty;

        // Only the two Start buttons are marked; the Import and Reprocess buttons are not affected
        // by the MQTT block.
        foreach (var btn in new[] { btnEmptyStateStart, btnFailedStateStart })
        {
            btn.ToolTip = tooltip;

            if (blocked)
            {
                btn.Appearance.ForeColor = System.Drawing.Color.DarkRed;
                btn.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 220, 220);
                btn.Appearance.Options.UseBackColor = true;
                btn.Appearance.Options.UseForeColor = true;
            }
            else
            {
                // Color.Empty together with the Use* options set to false hands the colors back to
                // the skin.
                btn.Appearance.ForeColor = System.Drawing.Color.Empty;
                btn.Appearance.BackColor = System.Drawing.Color.Empty;
                btn.Appearance.Options.UseBackColor = false;
                btn.Appearance.Options.UseForeColor = false;
            }
        }
    }

    private async void OnEmptyStateStartClick(object? sender, EventArgs e)
    {
        // Covers both a null view model and a disabled manual start; the button stays visible and
        // only its styling shows the block.
        if (_viewModel?.IsManualStartEnabled != true)
        {
            return;
        }

        await ExecuteWithErrorHandlingAsync(StartRecording, "Error while starting recording from empty state.");
    }

    private async void OnPauseResumeClick(object? sender, EventArgs e)
    {
        // Checked here because the lambda below uses the field without the null-conditional
        // operator.
        if (_viewModel == null) return;

        await ExecuteWithErrorHandlingAsync(async () =>
        {
            // The action is chosen by the current IsPaused value at click time, so one button
            // toggles in both directions.
            if (_viewModel.IsPaused)
            {
                await _viewModel.ResumeMeasurementAsync();
            }
            else
            {
                await _viewModel.PauseMeasurement();
            }
        }, "Error while pausing/resuming recording.");
    }

    private async void OnStopClick(object? sender, EventArgs e)
    {
        // StopRecordingAndProcess already catches and logs its own errors; this wrapper logs
        // anything else that escapes.
        await ExecuteWithErrorHandlingAsync(StopRecordingAndProcess, "Error while stopping recording.");
    }

    /// <summary>
    /// Updates the text of the pause/resume button based on the current state.
    /// </summary>
    private void UpdatePauseResumeButtonText(bool isPaused)
    {
        // The ?? fallback gives English text when no translation service exists.
        btnRecordingPauseResume.Text = isPaused
            ? _translation?.Txt(CLASS_NAME, "TxtResume", "Resume") ?? "Resume"
            : _translation?.Txt(CLASS_NAME, "TxtPause", "Pause") ?? "Pause";

        // The resume icon comes from the resource key read in LoadRecordingButtonIcons; if it is
        // null, the button shows no image.
        btnRecordingPauseResume.ImageOptions.SvgImage = isPaused
            ? _resumeIcon
            : _pauseIcon;
    }

    /// <summary>
    /// Schedules ApplyViewState to run on the next UI message pump cycle.
    /// This ensures PropertyChanged handlers (subscribed later) have fired first.
    /// </summary>
    private void ScheduleApplyViewState()
    {
        // A call that is already queued covers this request as well.
        if (_applyViewStatePending) return;
        _applyViewStatePending = true;
        // BeginInvoke puts the call on the message queue, so it runs after the current
        // PropertyChanged notifications have finished.
        BeginInvoke(new System.Action(() =>
        {
            // Cleared before ApplyViewState runs, so a flag change raised during the switch can
            // queue another pass.
            _applyViewStatePending = false;
            ApplyViewState(_viewModel!.CurrentViewState);
        }));
    }

    // Zentrale Panel-Umschaltung über ViewState (IEnum)
    private void ApplyViewState(RecordingViewState state)
    {
        // The flags are read fresh on every call; a null view model counts as all false.
        var isCompletedSelected = _viewModel?.IsCompletedMeasurementSelected == true;
        var isFailedSelected = _viewModel?.IsFailedMeasurementSelected == true;
        var isReadyForProcessingSelected = _viewModel?.IsReadyForProcessingMeasurementSelected == true;

        // Visibility and z-order changes are batched, and ResumeLayout(true) lays them out once at
        // the end.
        SuspendLayout();

        // In the Empty state a completed selection shows panelCompleted instead of the empty
        // panel; otherwise the empty panel is shown.
        panelEmptyState.Visible = state == RecordingViewState.Empty && !isCompletedSelected;
        panelCompleted.Visible = state == RecordingViewState.Empty && isCompletedSelected;
        // Depends on the flag alone, not on the state. The designer makes it a child of
        // panelEmptyState, so it is seen only when the empty panel is visible.
        panelFailedState.Visible = isFailedSelected;
        panelRecordingArea.Visible = state == RecordingViewState.Recording;
        // Stays visible during Recording too, underneath the recording area, which the switch
        // below brings to the front.
        panelProcessing.Visible = state == RecordingViewState.Processing || state == RecordingViewState.Recording;

        if (state == RecordingViewState.Processing)
        {
            // The busy animation is loaded only for Processing and released in every other state.
            // A null result leaves the previous image in place.
            var anim = BusyOverlayService.LoadBusyAnimationImage();
            if (anim != null) pictureBoxBusyAnimation.Image = anim;
        }
        else
        {
            pictureBoxBusyAnimation.Image = null;
        }

        switch (state)
        {
            case RecordingViewState.Recording:
                panelRecordingArea.BringToFront();
                // Raised on every ApplyViewState call that sees Recording, including calls queued
                // by ScheduleApplyViewState.
                RecordingStarted?.Invoke(this, EventArgs.Empty);
                break;
            case RecordingViewState.Processing:
                panelProcessing.BringToFront();
                break;
            default:
                // Completed-Measurement hat Vorrang vor Empty-State
                if (isCompletedSelected)
                {
                    // A completed selection is checked before a failed selection.
                    panelCompleted.BringToFront();
                }
                else if (isFailedSelected)
                {
                    // The empty panel goes to the front first; the failed panel, which is its
                    // child, is then raised within it so it covers the empty-state layout.
                    panelEmptyState.BringToFront();
                    panelFailedState.BringToFront();
                }
                else if (isReadyForProcessingSelected)
                {
                    // Ready-For-Processing mit HasActiveMeasurement: Empty-State zeigen (gleicher Look wie Empty-State)
                    panelEmptyState.BringToFront();
                }
                else
                {
                    // Same z-order as the ready-for-processing branch; the two cases differ only
                    // in which buttons and tip the bindings show.
                    panelEmptyState.BringToFront();
                }

                break;
        }

        // Passing true performs the layout that was held back since SuspendLayout.
        ResumeLayout(true);
    }

    /// <summary>
    /// Konfiguriert das Processing-Panel mit DevExpress Styling.
    /// </summary>
    private void SetupProcessingPanel()
    {
        // Guards against a designer run in which the panel was not created.
        if (panelProcessing != null)
        {
            // Ensure the processing panel uses the default application skin colors.
            panelProcessing.LookAndFeel.UseDefaultLookAndFeel = true;
            panelProcessing.BorderStyle = BorderStyles.NoBorder;

            // Repeats the designer's dark background after UseDefaultLookAndFeel, with
            // UseBackColor, so the panel keeps it.
            panelProcessing.Appearance.BackColor = Color.FromArgb(45, 45, 48);
            panelProcessing.Appearance.Options.UseBackColor = true;

            // White text for the subtitle and time label on the dark background.
            labelProcessingSubtitle.Appearance.ForeColor = Color.White;
            labelProcessingSubtitle.Appearance.Options.UseForeColor = true;
            labelEstimatedTime.Appearance.ForeColor = Color.White;
            labelEstimatedTime.Appearance.Options.UseForeColor = true;

            // Loaded once here; ApplyViewState loads it again when Processing begins and clears it
            // when Processing ends.
            var anim = BusyOverlayService.LoadBusyAnimationImage();
            if (anim != null) pictureBoxBusyAnimation.Image = anim;
        }
    }

    /// <summary>
    /// Aktualisiert den Haupt-Fortschrittsbalken.
    /// </summary>
    internal void UpdateMainProgress(int progressPercent, DateTime? startTime = null)
    {
        // Ensure cross-thread safety
        if (InvokeRequired)
        {
            // Invoke is synchronous, so the reporting thread waits until the UI has applied the
            // value; the method then re-enters itself on the UI thread.
            Invoke(new Action<int, DateTime?>(UpdateMainProgress), progressPercent, startTime);
            return;
        }

        if (_viewModel == null)
        {
            // Without a view model the bar is set directly, because there is no bound property to
            // go through.
            progressBarMain.EditValue = progressPercent;
            return;
        }

        // Update progress bar via ViewModel
        _viewModel.OverallProgress = progressPercent;

        // Falls Startzeit gegeben, berechne verbleibende Zeit
        if (startTime.HasValue && progressPercent > 0)
        {
            // The startTime values passed in are already UTC, so ToUniversalTime leaves them
            // unchanged. The progressPercent > 0 check prevents a division by zero.
            var elapsedSeconds = (DateTime.UtcNow - startTime.Value.ToUniversalTime()).TotalSeconds;
            // Example: 30 % after 12 s gives 12 / 0.3 = 40 s in total, so 28 s remain, shown as
            // "00:28".
            var estimatedSeconds = (elapsedSeconds / (progressPercent / 100.0));
            var remaining = TimeSpan.FromSeconds(estimatedSeconds - elapsedSeconds);

            // The mm and ss format specifiers show only the minutes and seconds components of the
            // TimeSpan.
            _viewModel.EstimatedTimeRemaining = remaining.ToString(@"mm\:ss");
            UpdateEstimatedTimeRemaining();
        }
    }

    /// <summary>
    /// Aktualisiert die angezeigte verbleibende Zeit.
    /// </summary>
    internal void UpdateEstimatedTimeRemaining()
    {
        // Checked before InvokeRequired, so a missing view model returns without marshalling.
        if (_viewModel == null) return;

        // Ensure cross-thread safety
        if (InvokeRequired)
        {
            Invoke(new Action(UpdateEstimatedTimeRemaining));
            return;
        }

        if (_translation != null)
        {
            // The remaining time is passed as the format argument for the {0} placeholder in the
            // translated text.
            labelEstimatedTime.Text = _translation.Txt(CLASS_NAME, "TxtEstimatedTimeRemaining", "Estimated time remaining: {0}", _viewModel.EstimatedTimeRemaining);
            return;
        }

        // English fallback when no translation service exists.
        labelEstimatedTime.Text = $"Estimated time remaining: {_viewModel.EstimatedTimeRemaining}";
    }

    /// <summary>
    /// Imports a measurement and processes it.
    /// </summary>
    public async Task ImportMeasurementAndProcess()
    {
        if (_viewModel == null)
        {
            return;
        }

        // Shared by every progress report of this import, for the remaining-time estimate.
        var startTime = DateTime.UtcNow;

        try
        {
            // The progress callback goes through UpdateMainProgress, which marshals to the UI
            // thread.
            await _viewModel.ImportMeasurementAsync(progressPercent =>
            {
                UpdateMainProgress(progressPercent, startTime);
            });
        }
        catch (Exception ex)
        {
            // Errors are logged and not rethrown to the click handler.
            _logger?.LogError(ex, "Error while importing measurement.");
        }
        finally
        {
            // Make sure leaving processing state does not block UI - always reset to Empty/Completed
            if (_viewModel.CurrentViewState != RecordingViewState.Empty)
            {
                // Runs after success or failure, so the tab leaves the Processing panel in both
                // cases.
                _viewModel.CurrentViewState = RecordingViewState.Empty;
            }

            // Restore button state if no completed measurement is shown
            if (!_viewModel.IsCompletedMeasurementSelected)
            {
                // Start is enabled again and Pause and Stop are disabled, unless a completed
                // measurement is now shown.
                _viewModel.CanStart = true;
                _viewModel.CanPause = false;
                _viewModel.CanStop = false;
            }
        }
    }

    /// <summary>
    /// Reprocesses the active measurement in place.
    /// Concurrency and validation are enforced inside the ViewModel.
    /// </summary>
    public async Task ReprocessMeasurementAndProcess(bool useExistingIndex = false)
    {
        if (_viewModel == null)
        {
            return;
        }

        // Shared by every progress report of this run, for the remaining-time estimate.
        var startTime = DateTime.UtcNow;
        try
        {
            // useExistingIndex is passed through unchanged. Unlike import, the view state is not
            // reset here afterwards.
            await _viewModel.ReprocessMeasurementAsync(progressPercent =>
            {
                UpdateMainProgress(progressPercent, startTime);
            }, useExistingIndex);
        }
        catch (Exception ex)
        {
            // Errors are logged and not rethrown.
            _logger?.LogError(ex, "Error while reprocessing measurement.");
        }
    }

    /// <summary>
    /// Processes an existing measurement when it is selected and not yet processed.
    /// </summary>
    public async Task ProcessMeasurementOnDemandAsync()
    {
        if (_viewModel == null)
        {
            return;
        }

        // Shared by every progress report of this run, for the remaining-time estimate.
        var startTime = DateTime.UtcNow;
        try
        {
            // Progress goes through UpdateMainProgress like the other long operations; no state
            // reset follows.
            await _viewModel.ProcessMeasurementOnDemandAsync(progressPercent =>
            {
                UpdateMainProgress(progressPercent, startTime);
            });
        }
        catch (Exception ex)
        {
            // Errors are logged and not rethrown.
            _logger?.LogError(ex, "Error while processing measurement on demand.");
        }
    }


    /// <summary>
    /// Wendet Viewer-Mode-Einschränkungen auf diesen View an.
    /// </summary>
    private void ApplyViewerModeRestrictions()
    {
        // Outside viewer mode neither styles nor the skin listener are applied.
        if (_licenseProvider?.IsViewerMode != true)
        {
            return;
        }

        ApplyViewerModeDisabledStyles();
        // Removing before adding keeps a single subscription if this runs more than once;
        // OnHandleDestroyed removes it.
        DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged -= OnLookAndFeelStyleChanged;
        DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged += OnLookAndFeelStyleChanged;
    }

    private void ApplyViewerModeDisabledStyles()
    {
        // The seven action buttons that viewer mode disables; the recording Pause and Stop buttons
        // are not in the list.
        foreach (var button in new[]
        {
            btnEmptyStateStart,
            btnEmptyStateImport,
            btnReadyForProcessingProcess,
            btnFailedStateStart,
            btnFailedStateImport,
            btnFailedStateReprocess,
            btnCompletedReprocess
        })
        {
            ApplyViewerModeDisabledStyle(button);
        }
    }

    private void ApplyViewerModeDisabledStyle(SimpleButton button)
    {
        // The tooltip text comes from Program.SafeTxt with this class's section key.
        ValvaRia.Spirallo2.Views.Common.ViewerModeStyle.ApplyDisabledStyle(
            button,
            Program.SafeTxt(CLASS_NAME, _translation, "TooltipViewerModePrintUnavailable"));
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Only the components container is disposed here; event unsubscription happens earlier, in
        // OnHandleDestroyed.
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Control designer functions (Do not delete. Needed for designer!)

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordingTabView));
            recordingMvvmContext = new DevExpress.Utils.MVVM.MVVMContext(components);
            panelProcessing = new DevExpress.XtraEditors.PanelControl();
            pictureBoxBusyAnimation = new System.Windows.Forms.PictureBox();
            labelProcessingStatus = new DevExpress.XtraEditors.LabelControl();
            labelProcessingSubtitle = new DevExpress.XtraEditors.LabelControl();
            labelEstimatedTime = new DevExpress.XtraEditors.LabelControl();
            progressBarMain = new DevExpress.XtraEditors.ProgressBarControl();
            panelEmptyState = new DevExpress.XtraEditors.PanelControl();
            tableLayoutEmptyState = new System.Windows.Forms.TableLayoutPanel();
            panelEmptyStateIcon = new DevExpress.XtraEditors.PanelControl();
            labelEmptyStateIcon = new DevExpress.XtraEditors.LabelControl();
            labelEmptyStateTitle = new DevExpress.XtraEditors.LabelControl();
            labelEmptyStateDescription = new DevExpress.XtraEditors.LabelControl();
            flowPanelEmptyStateButtons = new System.Windows.Forms.FlowLayoutPanel();
            btnEmptyStateStart = new DevExpress.XtraEditors.SimpleButton();
            btnEmptyStateImport = new DevExpress.XtraEditors.SimpleButton();
            btnReadyForProcessingProcess = new DevExpress.XtraEditors.SimpleButton();
            panelEmptyStateTip = new DevExpress.XtraEditors.PanelControl();
            flowLayoutTipContent = new System.Windows.Forms.FlowLayoutPanel();
            labelEmptyStateTipText = new DevExpress.XtraEditors.LabelControl();
            labelEmptyStateTipIcon = new DevExpress.XtraEditors.LabelControl();
            panelRecording = new DevExpress.XtraEditors.PanelControl();
            panelRecordingArea = new DevExpress.XtraEditors.PanelControl();
            panelRecordingControls = new DevExpress.XtraEditors.PanelControl();
            flowPanelRecordingButtons = new System.Windows.Forms.FlowLayoutPanel();
            btnRecordingPauseResume = new DevExpress.XtraEditors.SimpleButton();
            btnRecordingStop = new DevExpress.XtraEditors.SimpleButton();
            panelCompleted = new DevExpress.XtraEditors.PanelControl();
            labelCompletedDescription = new DevExpress.XtraEditors.LabelControl();
            btnCompletedReprocess = new DevExpress.XtraEditors.SimpleButton();
            panelFailedState = new DevExpress.XtraEditors.PanelControl();
            tableLayoutFailedState = new System.Windows.Forms.TableLayoutPanel();
            panelFailedStateIcon = new DevExpress.XtraEditors.PanelControl();
            labelFailedStateIcon = new DevExpress.XtraEditors.LabelControl();
            labelFailedStateTitle = new DevExpress.XtraEditors.LabelControl();
            labelFailedStateDescription = new DevExpress.XtraEditors.LabelControl();
            flowPanelFailedStateButtons = new System.Windows.Forms.FlowLayoutPanel();
            btnFailedStateReprocess = new DevExpress.XtraEditors.SimpleButton();
            btnFailedStateStart = new DevExpress.XtraEditors.SimpleButton();
            btnFailedStateImport = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)recordingMvvmContext).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelProcessing).BeginInit();
            panelProcessing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBoxBusyAnimation).BeginInit();
            ((System.ComponentModel.ISupportInitialize)progressBarMain.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelEmptyState).BeginInit();
            panelEmptyState.SuspendLayout();
            tableLayoutEmptyState.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelEmptyStateIcon).BeginInit();
            panelEmptyStateIcon.SuspendLayout();
            flowPanelEmptyStateButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelEmptyStateTip).BeginInit();
            panelEmptyStateTip.SuspendLayout();
            flowLayoutTipContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelRecording).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelRecordingArea).BeginInit();
            panelRecordingArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelRecordingControls).BeginInit();
            panelRecordingControls.SuspendLayout();
            flowPanelRecordingButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelCompleted).BeginInit();
            panelCompleted.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelFailedState).BeginInit();
            panelFailedState.SuspendLayout();
            tableLayoutFailedState.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelFailedStateIcon).BeginInit();
            panelFailedStateIcon.SuspendLayout();
            flowPanelFailedStateButtons.SuspendLayout();
            SuspendLayout();
            // 
            // recordingMvvmContext
            // 
            recordingMvvmContext.ContainerControl = this;
            recordingMvvmContext.ViewModelType = typeof(RecordingTabViewModel);
            // 
            // panelProcessing
            // 
            panelProcessing.Appearance.BackColor = Color.FromArgb(45, 45, 48);
            panelProcessing.Appearance.Options.UseBackColor = true;
            panelProcessing.Controls.Add(pictureBoxBusyAnimation);
            panelProcessing.Controls.Add(labelProcessingStatus);
            panelProcessing.Controls.Add(labelProcessingSubtitle);
            panelProcessing.Controls.Add(labelEstimatedTime);
            panelProcessing.Controls.Add(progressBarMain);
            panelProcessing.Dock = DockStyle.Fill;
            panelProcessing.Location = new Point(0, 0);
            panelProcessing.Name = "panelProcessing";
            panelProcessing.Size = new Size(833, 592);
            panelProcessing.TabIndex = 0;
            // 
            // pictureBoxBusyAnimation
            // 
            pictureBoxBusyAnimation.Anchor = AnchorStyles.None;
            pictureBoxBusyAnimation.BackColor = Color.Transparent;
            pictureBoxBusyAnimation.Location = new Point(316, 100);
            pictureBoxBusyAnimation.Name = "pictureBoxBusyAnimation";
            pictureBoxBusyAnimation.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBoxBusyAnimation.Size = new Size(200, 160);
            pictureBoxBusyAnimation.TabIndex = 0;
            pictureBoxBusyAnimation.TabStop = false;
            // 
            // labelProcessingStatus
            // 
            labelProcessingStatus.Anchor = AnchorStyles.None;
            labelProcessingStatus.Appearance.Font = new Font("Segoe UI", 18F, FontStyle.Bold);
            labelProcessingStatus.Appearance.ForeColor = Color.White;
            labelProcessingStatus.Appearance.Options.UseFont = true;
            labelProcessingStatus.Appearance.Options.UseForeColor = true;
            labelProcessingStatus.Location = new Point(352, 277);
            labelProcessingStatus.Name = "labelProcessingStatus";
            labelProcessingStatus.Size = new Size(124, 32);
            labelProcessingStatus.TabIndex = 1;
            labelProcessingStatus.Text = "Processing";
            // 
            // labelProcessingSubtitle
            // 
            labelProcessingSubtitle.Anchor = AnchorStyles.None;
            labelProcessingSubtitle.Location = new Point(326, 322);
            labelProcessingSubtitle.Name = "labelProcessingSubtitle";
            labelProcessingSubtitle.Size = new Size(177, 13);
            labelProcessingSubtitle.TabIndex = 2;
            labelProcessingSubtitle.Text = "Analyzing laser measurement data...";
            // 
            // labelEstimatedTime
            // 
            labelEstimatedTime.Anchor = AnchorStyles.None;
            labelEstimatedTime.Location = new Point(326, 352);
            labelEstimatedTime.Name = "labelEstimatedTime";
            labelEstimatedTime.Size = new Size(185, 13);
            labelEstimatedTime.TabIndex = 3;
            labelEstimatedTime.Text = "Estimated time remaining: 2 min 34 sec";
            // 
            // progressBarMain
            // 
            progressBarMain.Anchor = AnchorStyles.None;
            progressBarMain.EditValue = 45;
            progressBarMain.Location = new Point(216, 392);
            progressBarMain.Name = "progressBarMain";
            progressBarMain.Properties.ShowTitle = true;
            progressBarMain.Size = new Size(400, 25);
            progressBarMain.TabIndex = 4;
            // 
            // panelEmptyState
            // 
            panelEmptyState.BorderStyle = BorderStyles.NoBorder;
            panelEmptyState.Controls.Add(panelFailedState);
            panelEmptyState.Controls.Add(tableLayoutEmptyState);
            panelEmptyState.Dock = DockStyle.Fill;
            panelEmptyState.Location = new Point(0, 0);
            panelEmptyState.Name = "panelEmptyState";
            panelEmptyState.Size = new Size(833, 592);
            panelEmptyState.TabIndex = 1;
            // 
            // tableLayoutEmptyState
            // 
            tableLayoutEmptyState.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutEmptyState.ColumnCount = 1;
            tableLayoutEmptyState.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutEmptyState.Controls.Add(panelEmptyStateIcon, 0, 1);
            tableLayoutEmptyState.Controls.Add(labelEmptyStateTitle, 0, 2);
            tableLayoutEmptyState.Controls.Add(labelEmptyStateDescription, 0, 3);
            tableLayoutEmptyState.Controls.Add(flowPanelEmptyStateButtons, 0, 4);
            tableLayoutEmptyState.Controls.Add(panelEmptyStateTip, 0, 5);
            tableLayoutEmptyState.Dock = DockStyle.Fill;
            tableLayoutEmptyState.Location = new Point(0, 0);
            tableLayoutEmptyState.Name = "tableLayoutEmptyState";
            tableLayoutEmptyState.RowCount = 7;
            tableLayoutEmptyState.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutEmptyState.RowStyles.Add(new RowStyle());
            tableLayoutEmptyState.RowStyles.Add(new RowStyle());
            tableLayoutEmptyState.RowStyles.Add(new RowStyle());
            tableLayoutEmptyState.RowStyles.Add(new RowStyle());
            tableLayoutEmptyState.RowStyles.Add(new RowStyle());
            tableLayoutEmptyState.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutEmptyState.Size = new Size(833, 592);
            tableLayoutEmptyState.TabIndex = 0;
            // 
            // panelEmptyStateIcon
            // 
            panelEmptyStateIcon.Anchor = AnchorStyles.Top;
            panelEmptyStateIcon.BorderStyle = BorderStyles.NoBorder;
            panelEmptyStateIcon.Controls.Add(labelEmptyStateIcon);
            panelEmptyStateIcon.Location = new Point(316, 134);
            panelEmptyStateIcon.Margin = new Padding(3, 3, 3, 15);
            panelEmptyStateIcon.Name = "panelEmptyStateIcon";
            panelEmptyStateIcon.Size = new Size(200, 200);
            panelEmptyStateIcon.TabIndex = 0;
            // 
            // labelEmptyStateIcon
            // 
            labelEmptyStateIcon.Appearance.Font = new Font("Segoe UI Symbol", 28F);
            labelEmptyStateIcon.Appearance.Options.UseFont = true;
            labelEmptyStateIcon.Appearance.Options.UseTextOptions = true;
            labelEmptyStateIcon.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            labelEmptyStateIcon.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            labelEmptyStateIcon.AutoSizeMode = LabelAutoSizeMode.None;
            labelEmptyStateIcon.Dock = DockStyle.Fill;
            labelEmptyStateIcon.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("labelEmptyStateIcon.ImageOptions.SvgImage");
            labelEmptyStateIcon.Location = new Point(0, 0);
            labelEmptyStateIcon.Name = "labelEmptyStateIcon";
            labelEmptyStateIcon.Size = new Size(200, 200);
            labelEmptyStateIcon.TabIndex = 0;
            // 
            // labelEmptyStateTitle
            // 
            labelEmptyStateTitle.Anchor = AnchorStyles.Top;
            labelEmptyStateTitle.Appearance.Font = new Font("Segoe UI", 18F, FontStyle.Bold);
            labelEmptyStateTitle.Appearance.Options.UseFont = true;
            labelEmptyStateTitle.Location = new Point(287, 232);
            labelEmptyStateTitle.Margin = new Padding(3, 3, 3, 10);
            labelEmptyStateTitle.Name = "labelEmptyStateTitle";
            labelEmptyStateTitle.Size = new Size(258, 32);
            labelEmptyStateTitle.TabIndex = 1;
            labelEmptyStateTitle.Text = "No Measurement Data";
            // 
            // labelEmptyStateDescription
            // 
            labelEmptyStateDescription.Anchor = AnchorStyles.Top;
            labelEmptyStateDescription.Appearance.Font = new Font("Segoe UI", 10F);
            labelEmptyStateDescription.Appearance.Options.UseFont = true;
            labelEmptyStateDescription.Appearance.Options.UseTextOptions = true;
            labelEmptyStateDescription.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            labelEmptyStateDescription.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            labelEmptyStateDescription.AutoSizeMode = LabelAutoSizeMode.Vertical;
            labelEmptyStateDescription.Location = new Point(50, 277);
            labelEmptyStateDescription.Margin = new Padding(50, 3, 50, 20);
            labelEmptyStateDescription.Name = "labelEmptyStateDescription";
            labelEmptyStateDescription.Size = new Size(733, 34);
            labelEmptyStateDescription.TabIndex = 2;
            labelEmptyStateDescription.Text = "In Laser mode, you need to perform a laser measurement first.\r\nClick the Start button to start measurement or import an existing one.";
            // 
            // flowPanelEmptyStateButtons
            // 
            flowPanelEmptyStateButtons.Anchor = AnchorStyles.Top;
            flowPanelEmptyStateButtons.AutoSize = true;
            flowPanelEmptyStateButtons.Controls.Add(btnEmptyStateStart);
            flowPanelEmptyStateButtons.Controls.Add(btnEmptyStateImport);
            flowPanelEmptyStateButtons.Controls.Add(btnReadyForProcessingProcess);
            flowPanelEmptyStateButtons.Location = new Point(225, 334);
            flowPanelEmptyStateButtons.Margin = new Padding(3, 3, 3, 25);
            flowPanelEmptyStateButtons.Name = "flowPanelEmptyStateButtons";
            flowPanelEmptyStateButtons.Size = new Size(585, 46);
            flowPanelEmptyStateButtons.TabIndex = 3;
            flowPanelEmptyStateButtons.WrapContents = false;
            // 
            // btnEmptyStateStart
            // 
            btnEmptyStateStart.Appearance.BackColor = Color.FromArgb(50, 50, 55);
            btnEmptyStateStart.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            btnEmptyStateStart.Appearance.Options.UseBackColor = true;
            btnEmptyStateStart.Appearance.Options.UseFont = true;
            btnEmptyStateStart.Appearance.Options.UseForeColor = true;
            btnEmptyStateStart.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            btnEmptyStateStart.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnEmptyStateStart.ImageOptions.SvgImage");
            btnEmptyStateStart.ImageOptions.SvgImageSize = new Size(20, 20);
            btnEmptyStateStart.Location = new Point(3, 3);
            btnEmptyStateStart.Name = "btnEmptyStateStart";
            btnEmptyStateStart.Size = new Size(180, 40);
            btnEmptyStateStart.TabIndex = 0;
            btnEmptyStateStart.Text = "Start Measurement";
            // 
            // btnEmptyStateImport
            // 
            btnEmptyStateImport.Appearance.Font = new Font("Segoe UI", 9F);
            btnEmptyStateImport.Appearance.Options.UseFont = true;
            btnEmptyStateImport.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            btnEmptyStateImport.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnEmptyStateImport.ImageOptions.SvgImage");
            btnEmptyStateImport.ImageOptions.SvgImageSize = new Size(20, 20);
            btnEmptyStateImport.Location = new Point(189, 3);
            btnEmptyStateImport.Name = "btnEmptyStateImport";
            btnEmptyStateImport.Size = new Size(190, 40);
            btnEmptyStateImport.TabIndex = 1;
            btnEmptyStateImport.Text = "Import Measurement";
            // 
            // btnReadyForProcessingProcess
            // 
            btnReadyForProcessingProcess.Appearance.BackColor = Color.FromArgb(50, 50, 55);
            btnReadyForProcessingProcess.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            btnReadyForProcessingProcess.Appearance.Options.UseBackColor = true;
            btnReadyForProcessingProcess.Appearance.Options.UseFont = true;
            btnReadyForProcessingProcess.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            btnReadyForProcessingProcess.ImageOptions.SvgImageSize = new Size(20, 20);
            btnReadyForProcessingProcess.Location = new Point(395, 3);
            btnReadyForProcessingProcess.Name = "btnReadyForProcessingProcess";
            btnReadyForProcessingProcess.Size = new Size(190, 40);
            btnReadyForProcessingProcess.TabIndex = 2;
            btnReadyForProcessingProcess.Text = "Process Measurement";
            btnReadyForProcessingProcess.Visible = false;
            // 
            // panelEmptyStateTip
            // 
            panelEmptyStateTip.Anchor = AnchorStyles.Top;
            panelEmptyStateTip.Appearance.BackColor = Color.FromArgb(245, 248, 255);
            panelEmptyStateTip.Appearance.Options.UseBackColor = true;
            panelEmptyStateTip.BorderStyle = BorderStyles.Simple;
            panelEmptyStateTip.Controls.Add(flowLayoutTipContent);
            panelEmptyStateTip.Location = new Point(56, 408);
            panelEmptyStateTip.Name = "panelEmptyStateTip";
            panelEmptyStateTip.Size = new Size(720, 50);
            panelEmptyStateTip.TabIndex = 4;
            // 
            // flowLayoutTipContent
            // 
            flowLayoutTipContent.AutoSize = true;
            flowLayoutTipContent.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            flowLayoutTipContent.BackColor = Color.Transparent;
            flowLayoutTipContent.Controls.Add(labelEmptyStateTipIcon);
            flowLayoutTipContent.Controls.Add(labelEmptyStateTipText);
            flowLayoutTipContent.Location = new Point(78, 14);
            flowLayoutTipContent.Name = "flowLayoutTipContent";
            flowLayoutTipContent.TabIndex = 0;
            flowLayoutTipContent.WrapContents = false;
            // 
            // labelEmptyStateTipIcon
            // 
            labelEmptyStateTipIcon.Appearance.Font = new Font("Segoe UI", 12F);
            labelEmptyStateTipIcon.Appearance.ForeColor = Color.SteelBlue;
            labelEmptyStateTipIcon.Appearance.Options.UseFont = true;
            labelEmptyStateTipIcon.Appearance.Options.UseForeColor = true;
            labelEmptyStateTipIcon.Margin = new Padding(0, 0, 4, 0);
            labelEmptyStateTipIcon.Name = "labelEmptyStateTipIcon";
            labelEmptyStateTipIcon.Size = new Size(22, 21);
            labelEmptyStateTipIcon.TabIndex = 0;
            labelEmptyStateTipIcon.Text = "💡";
            // 
            // labelEmptyStateTipText
            // 
            labelEmptyStateTipText.Appearance.Font = new Font("Segoe UI", 9F);
            labelEmptyStateTipText.Appearance.Options.UseFont = true;
            labelEmptyStateTipText.Margin = new Padding(0, 3, 0, 0);
            labelEmptyStateTipText.Name = "labelEmptyStateTipText";
            labelEmptyStateTipText.Size = new Size(525, 15);
            labelEmptyStateTipText.TabIndex = 1;
            labelEmptyStateTipText.Text = "Tip: To start measurement, press Start here and then use the controller to begin moving the crawler.";
            // 
            // panelRecording
            // 
            panelRecording.BorderStyle = BorderStyles.NoBorder;
            panelRecording.Dock = DockStyle.Fill;
            panelRecording.Location = new Point(0, 0);
            panelRecording.Name = "panelRecording";
            panelRecording.Size = new Size(833, 542);
            panelRecording.TabIndex = 0;
            // 
            // panelRecordingArea
            // 
            panelRecordingArea.BorderStyle = BorderStyles.NoBorder;
            panelRecordingArea.Controls.Add(panelRecording);
            panelRecordingArea.Controls.Add(panelRecordingControls);
            panelRecordingArea.Dock = DockStyle.Fill;
            panelRecordingArea.Location = new Point(0, 0);
            panelRecordingArea.Name = "panelRecordingArea";
            panelRecordingArea.Size = new Size(833, 592);
            panelRecordingArea.TabIndex = 6;
            panelRecordingArea.Visible = false;
            // 
            // panelRecordingControls
            // 
            panelRecordingControls.BorderStyle = BorderStyles.NoBorder;
            panelRecordingControls.Controls.Add(flowPanelRecordingButtons);
            panelRecordingControls.Dock = DockStyle.Bottom;
            panelRecordingControls.Location = new Point(0, 540);
            panelRecordingControls.Name = "panelRecordingControls";
            panelRecordingControls.Size = new Size(833, 52);
            panelRecordingControls.TabIndex = 1;
            // 
            // flowPanelRecordingButtons
            // 
            flowPanelRecordingButtons.Anchor = AnchorStyles.None;
            flowPanelRecordingButtons.AutoSize = true;
            flowPanelRecordingButtons.Controls.Add(btnRecordingPauseResume);
            flowPanelRecordingButtons.Controls.Add(btnRecordingStop);
            flowPanelRecordingButtons.Location = new Point(301, 10);
            flowPanelRecordingButtons.Margin = new Padding(0);
            flowPanelRecordingButtons.Name = "flowPanelRecordingButtons";
            flowPanelRecordingButtons.Size = new Size(230, 32);
            flowPanelRecordingButtons.TabIndex = 0;
            flowPanelRecordingButtons.WrapContents = false;
            // 
            // btnRecordingPauseResume
            // 
            btnRecordingPauseResume.Appearance.Font = new Font("Segoe UI", 9.75F);
            btnRecordingPauseResume.Appearance.Options.UseFont = true;
            btnRecordingPauseResume.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnRecordingPauseResume.ImageOptions.SvgImage");
            btnRecordingPauseResume.ImageOptions.SvgImageSize = new Size(20, 20);
            btnRecordingPauseResume.Location = new Point(3, 0);
            btnRecordingPauseResume.Name = "btnRecordingPauseResume";
            btnRecordingPauseResume.Size = new Size(110, 32);
            btnRecordingPauseResume.TabIndex = 0;
            btnRecordingPauseResume.Text = "Pause";
            // 
            // btnRecordingStop
            // 
            btnRecordingStop.Appearance.Font = new Font("Segoe UI", 9.75F);
            btnRecordingStop.Appearance.Options.UseFont = true;
            btnRecordingStop.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnRecordingStop.ImageOptions.SvgImage");
            btnRecordingStop.ImageOptions.SvgImageSize = new Size(20, 20);
            btnRecordingStop.Location = new Point(119, 0);
            btnRecordingStop.Name = "btnRecordingStop";
            btnRecordingStop.Size = new Size(110, 32);
            btnRecordingStop.TabIndex = 1;
            btnRecordingStop.Text = "Stop";
            // 
            // panelCompleted
            // 
            panelCompleted.BorderStyle = BorderStyles.NoBorder;
            panelCompleted.Controls.Add(labelCompletedDescription);
            panelCompleted.Controls.Add(btnCompletedReprocess);
            panelCompleted.Dock = DockStyle.Fill;
            panelCompleted.Location = new Point(0, 0);
            panelCompleted.Name = "panelCompleted";
            panelCompleted.Size = new Size(833, 592);
            panelCompleted.TabIndex = 7;
            panelCompleted.Visible = false;
            // 
            // labelCompletedDescription
            // 
            labelCompletedDescription.Anchor = AnchorStyles.None;
            labelCompletedDescription.Appearance.Font = new Font("Segoe UI", 12F);
            labelCompletedDescription.Appearance.Options.UseFont = true;
            labelCompletedDescription.Appearance.Options.UseTextOptions = true;
            labelCompletedDescription.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            labelCompletedDescription.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            labelCompletedDescription.AutoSizeMode = LabelAutoSizeMode.None;
            labelCompletedDescription.Location = new Point(50, 250);
            labelCompletedDescription.Name = "labelCompletedDescription";
            labelCompletedDescription.Size = new Size(733, 52);
            labelCompletedDescription.TabIndex = 0;
            labelCompletedDescription.Text = "";
            // 
            // btnCompletedReprocess
            // 
            btnCompletedReprocess.Anchor = AnchorStyles.None;
            btnCompletedReprocess.Appearance.BackColor = Color.FromArgb(50, 50, 55);
            btnCompletedReprocess.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            btnCompletedReprocess.Appearance.Options.UseBackColor = true;
            btnCompletedReprocess.Appearance.Options.UseFont = true;
            btnCompletedReprocess.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            btnCompletedReprocess.ImageOptions.SvgImageSize = new Size(20, 20);
            btnCompletedReprocess.Location = new Point(316, 320);
            btnCompletedReprocess.Name = "btnCompletedReprocess";
            btnCompletedReprocess.Size = new Size(200, 40);
            btnCompletedReprocess.TabIndex = 1;
            btnCompletedReprocess.Text = "Re-Process Measurement";
            btnCompletedReprocess.Visible = false;
            // 
            // panelFailedState
            // 
            panelFailedState.BorderStyle = BorderStyles.NoBorder;
            panelFailedState.Controls.Add(tableLayoutFailedState);
            panelFailedState.Dock = DockStyle.None;
            panelFailedState.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelFailedState.Location = new Point(0, 0);
            panelFailedState.Name = "panelFailedState";
            panelFailedState.Size = new Size(833, 592);
            panelFailedState.TabIndex = 8;
            panelFailedState.Visible = false;
            // 
            // tableLayoutFailedState
            // 
            tableLayoutFailedState.ColumnCount = 1;
            tableLayoutFailedState.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutFailedState.Controls.Add(panelFailedStateIcon, 0, 1);
            tableLayoutFailedState.Controls.Add(labelFailedStateTitle, 0, 2);
            tableLayoutFailedState.Controls.Add(labelFailedStateDescription, 0, 3);
            tableLayoutFailedState.Controls.Add(flowPanelFailedStateButtons, 0, 4);
            tableLayoutFailedState.Dock = DockStyle.Fill;
            tableLayoutFailedState.Location = new Point(0, 0);
            tableLayoutFailedState.Name = "tableLayoutFailedState";
            tableLayoutFailedState.RowCount = 6;
            tableLayoutFailedState.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutFailedState.RowStyles.Add(new RowStyle());
            tableLayoutFailedState.RowStyles.Add(new RowStyle());
            tableLayoutFailedState.RowStyles.Add(new RowStyle());
            tableLayoutFailedState.RowStyles.Add(new RowStyle());
            tableLayoutFailedState.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutFailedState.Size = new Size(833, 592);
            tableLayoutFailedState.TabIndex = 0;
            // 
            // panelFailedStateIcon
            // 
            panelFailedStateIcon.Anchor = AnchorStyles.Top;
            panelFailedStateIcon.BorderStyle = BorderStyles.NoBorder;
            panelFailedStateIcon.Controls.Add(labelFailedStateIcon);
            panelFailedStateIcon.Location = new Point(316, 134);
            panelFailedStateIcon.Margin = new Padding(3, 3, 3, 15);
            panelFailedStateIcon.Name = "panelFailedStateIcon";
            panelFailedStateIcon.Size = new Size(200, 150);
            panelFailedStateIcon.TabIndex = 0;
            // 
            // labelFailedStateIcon
            // 
            labelFailedStateIcon.Appearance.Font = new Font("Segoe UI Symbol", 60F);
            labelFailedStateIcon.Appearance.ForeColor = Color.FromArgb(220, 80, 80);
            labelFailedStateIcon.Appearance.Options.UseFont = true;
            labelFailedStateIcon.Appearance.Options.UseForeColor = true;
            labelFailedStateIcon.Appearance.Options.UseTextOptions = true;
            labelFailedStateIcon.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            labelFailedStateIcon.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            labelFailedStateIcon.AutoSizeMode = LabelAutoSizeMode.None;
            labelFailedStateIcon.Dock = DockStyle.Fill;
            labelFailedStateIcon.Location = new Point(0, 0);
            labelFailedStateIcon.Name = "labelFailedStateIcon";
            labelFailedStateIcon.Size = new Size(200, 150);
            labelFailedStateIcon.TabIndex = 0;
            labelFailedStateIcon.Text = "⚠\uFE0E";
            // 
            // labelFailedStateTitle
            // 
            labelFailedStateTitle.Anchor = AnchorStyles.Top;
            labelFailedStateTitle.Appearance.Font = new Font("Segoe UI", 18F, FontStyle.Bold);
            labelFailedStateTitle.Appearance.ForeColor = Color.FromArgb(220, 80, 80);
            labelFailedStateTitle.Appearance.Options.UseFont = true;
            labelFailedStateTitle.Appearance.Options.UseForeColor = true;
            labelFailedStateTitle.Location = new Point(310, 252);
            labelFailedStateTitle.Margin = new Padding(3, 3, 3, 10);
            labelFailedStateTitle.Name = "labelFailedStateTitle";
            labelFailedStateTitle.Size = new Size(212, 32);
            labelFailedStateTitle.TabIndex = 1;
            labelFailedStateTitle.Text = "Measurement Failed";
            // 
            // labelFailedStateDescription
            // 
            labelFailedStateDescription.Anchor = AnchorStyles.Top;
            labelFailedStateDescription.Appearance.Font = new Font("Segoe UI", 10F);
            labelFailedStateDescription.Appearance.Options.UseFont = true;
            labelFailedStateDescription.Appearance.Options.UseForeColor = true;
            labelFailedStateDescription.Appearance.Options.UseTextOptions = true;
            labelFailedStateDescription.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            labelFailedStateDescription.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            labelFailedStateDescription.AutoSizeMode = LabelAutoSizeMode.Vertical;
            labelFailedStateDescription.Location = new Point(50, 297);
            labelFailedStateDescription.Margin = new Padding(50, 3, 50, 20);
            labelFailedStateDescription.Name = "labelFailedStateDescription";
            labelFailedStateDescription.Size = new Size(733, 34);
            labelFailedStateDescription.TabIndex = 2;
            labelFailedStateDescription.Text = "";
            // 
            // flowPanelFailedStateButtons
            // 
            flowPanelFailedStateButtons.Anchor = AnchorStyles.Top;
            flowPanelFailedStateButtons.AutoSize = true;
            flowPanelFailedStateButtons.Controls.Add(btnFailedStateReprocess);
            flowPanelFailedStateButtons.Controls.Add(btnFailedStateStart);
            flowPanelFailedStateButtons.Controls.Add(btnFailedStateImport);
            flowPanelFailedStateButtons.Location = new Point(225, 354);
            flowPanelFailedStateButtons.Margin = new Padding(3, 3, 3, 25);
            flowPanelFailedStateButtons.Name = "flowPanelFailedStateButtons";
            flowPanelFailedStateButtons.Size = new Size(382, 46);
            flowPanelFailedStateButtons.TabIndex = 3;
            flowPanelFailedStateButtons.WrapContents = false;
            // 
            // btnFailedStateReprocess
            // 
            btnFailedStateReprocess.Appearance.BackColor = Color.FromArgb(50, 50, 55);
            btnFailedStateReprocess.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            btnFailedStateReprocess.Appearance.Options.UseBackColor = true;
            btnFailedStateReprocess.Appearance.Options.UseFont = true;
            btnFailedStateReprocess.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            btnFailedStateReprocess.ImageOptions.SvgImageSize = new Size(20, 20);
            btnFailedStateReprocess.Location = new Point(3, 3);
            btnFailedStateReprocess.Name = "btnFailedStateReprocess";
            btnFailedStateReprocess.Size = new Size(200, 40);
            btnFailedStateReprocess.TabIndex = 0;
            btnFailedStateReprocess.Text = "Re-Process Measurement";
            // 
            // btnFailedStateStart
            // 
            btnFailedStateStart.Appearance.BackColor = Color.FromArgb(50, 50, 55);
            btnFailedStateStart.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            btnFailedStateStart.Appearance.Options.UseBackColor = true;
            btnFailedStateStart.Appearance.Options.UseFont = true;
            btnFailedStateStart.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            btnFailedStateStart.ImageOptions.SvgImageSize = new Size(20, 20);
            btnFailedStateStart.Location = new Point(209, 3);
            btnFailedStateStart.Name = "btnFailedStateStart";
            btnFailedStateStart.Size = new Size(180, 40);
            btnFailedStateStart.TabIndex = 1;
            btnFailedStateStart.Text = "Start Measurement";
            // 
            // btnFailedStateImport
            // 
            btnFailedStateImport.Appearance.Font = new Font("Segoe UI", 9F);
            btnFailedStateImport.Appearance.Options.UseFont = true;
            btnFailedStateImport.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            btnFailedStateImport.ImageOptions.SvgImageSize = new Size(20, 20);
            btnFailedStateImport.Location = new Point(395, 3);
            btnFailedStateImport.Name = "btnFailedStateImport";
            btnFailedStateImport.Size = new Size(190, 40);
            btnFailedStateImport.TabIndex = 2;
            btnFailedStateImport.Text = "Import Measurement";
            // 
            // RecordingTabView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelProcessing);
            Controls.Add(panelEmptyState);
            Controls.Add(panelRecordingArea);
            Controls.Add(panelCompleted);
            Name = "RecordingTabView";
            Size = new Size(833, 592);
            ((System.ComponentModel.ISupportInitialize)recordingMvvmContext).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelProcessing).EndInit();
            panelProcessing.ResumeLayout(false);
            panelProcessing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBoxBusyAnimation).EndInit();
            ((System.ComponentModel.ISupportInitialize)progressBarMain.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelEmptyState).EndInit();
            panelEmptyState.ResumeLayout(false);
            tableLayoutEmptyState.ResumeLayout(false);
            tableLayoutEmptyState.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)panelEmptyStateIcon).EndInit();
            panelEmptyStateIcon.ResumeLayout(false);
            flowPanelEmptyStateButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelEmptyStateTip).EndInit();
            panelEmptyStateTip.ResumeLayout(false);
            panelEmptyStateTip.PerformLayout();
            flowLayoutTipContent.ResumeLayout(false);
            flowLayoutTipContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)panelRecording).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelRecordingArea).EndInit();
            panelRecordingArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelRecordingControls).EndInit();
            panelRecordingControls.ResumeLayout(false);
            flowPanelRecordingButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelCompleted).EndInit();
            panelCompleted.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelFailedState).EndInit();
            panelFailedState.ResumeLayout(false);
            tableLayoutFailedState.ResumeLayout(false);
            tableLayoutFailedState.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)panelFailedStateIcon).EndInit();
            panelFailedStateIcon.ResumeLayout(false);
            flowPanelFailedStateButtons.ResumeLayout(false);
            ResumeLayout(false);
        }

    #endregion
}

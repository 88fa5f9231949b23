/*
 * Builds the main window's behaviour on top of the designer layout. It joins a MainViewModel held
 * by the MVVM context to a measurement list, a details panel and four result tabs, plus a settings
 * view that temporarily replaces the tabs. Selecting a measurement in the list pushes it into the
 * main, recording, video and report view models and the MQTT orchestrator, then refreshes the
 * details panel and enables the result tabs only for completed measurements. Status changes on any
 * measurement come back through PropertyChanged handlers, marshalled to the UI thread, and a
 * Completed status loads video data and switches to the report. The constructor must assign the
 * tab views before InitializeComponent, and InitializeBindings wires everything only when a view
 * model is available; FormClosing undoes those subscriptions. Skin changes recolor labels across
 * the whole control tree, and viewer mode disables editing and adds a badge to the status bar.
 */
using DevExpress.Mvvm;
using ValvaRia.Interfaces;
using ValvaRia.Spirallo2.Features;
using ValvaRia.Spirallo2.Features.Report;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.ViewModels;
using AppTranslation = TORLATIX.Core.Translation;
using AppTranslationTopic = ValvaRia.UIExtensions.TranslationTopic;
using DevExpress.XtraBars.FluentDesignSystem;
using ValvaRia.Spirallo2.Views;
using DevExpress.XtraEditors;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.ComponentModel;
using ValvaRia.Spirallo2.Controls;
using ValvaRia.Spirallo2.Features.Interfaces;

namespace ValvaRia.Spirallo2
{
    public partial class MainView : FluentDesignForm
    {
        /// <summary>
        /// Scope key passed to every translation lookup in this form, so each text is looked up
        /// under this class name plus its own key.
        /// </summary>
        private const string CLASS_NAME = "ValvaRia.Spirallo2.MainView";
        private readonly ILogger<MainView> _logger;
        private readonly ITranslation _translation;
        /// <summary>
        /// Cached from the MVVM context in InitializeBindings; it stays null when no view model was
        /// supplied, and most handlers return early in that case.
        /// </summary>
        private MainViewModel _viewModel;
        /// <summary>
        /// Resolved from the service provider and may stay null; every use goes through a
        /// null-conditional call, and it is disposed and cleared on close.
        /// </summary>
        private IMqttMeasurementOrchestrator _mqttOrchestrator;
        /// <summary>
        /// Tab page that was showing when the settings view was opened, so that CloseSettingsTab
        /// can return to it.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage _previousTabPage;
        /// <summary>
        /// The one measurement that currently carries OnSelectedMeasurementPropertyChanged;
        /// SubscribeToMeasurementChanges detaches the previous one before attaching, so at most one
        /// measurement is subscribed.
        /// </summary>
        private Measurement _subscribedMeasurement;
        private Controls.SnackbarPanel _snackbar;
        /// <summary>
        /// Set while the code itself changes toggleCalibration.IsOn, so that
        /// OnMeasurementCalibrationToggled does not treat that change as a user edit and save it.
        /// </summary>
        private bool _suppressCalibrationSave;
        /// <summary>
        /// Undo state for the most recent deletion only; a second deletion overwrites it. An index
        /// of -1 means nothing is pending.
        /// </summary>
        private Measurement _pendingUndoMeasurement;
        private int _pendingUndoIndex = -1;
        private bool _pendingUndoWasSelected;
        private readonly IValvaRiaLicenseProvider _licenseProvider;
        /// <summary>
        /// Created only in viewer mode; null otherwise, which PositionViewerModeBadge and
        /// ApplyViewerModeVisualStyle check for.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton _viewerModeBadge;
        /// <summary>
        /// Defaults used when no translation service is present; InitializeTranslations replaces
        /// them with translated texts.
        /// </summary>
        private string _deviceWord = "Device";
        private string _disconnectedText = "Disconnected";
        private string _connectedText = "Connected";
        private string _measurementDeletedText = "Measurement deleted";
        private string _undoText = "UNDO";
        /// <summary>
        /// {0} takes the device word and {1} the status text; the bold tags render because the
        /// device label has HTML strings enabled, e.g. "&lt;b&gt;Device&lt;/b&gt;  Connected".
        /// </summary>
        private string _deviceLabelFormat = "<b>{0}</b>  {1}";
        /// <summary>
        /// Plain-text version of the same pair for the bar item caption, which gets no markup.
        /// </summary>
        private string _deviceCaptionFormat = "{0}  {1}";
        /// <summary>
        /// Display text for each MQTT state, used by GetDeviceStatusText once a device is
        /// connected; InitializeTranslations swaps in a translated dictionary with the same keys.
        /// </summary>
        private Dictionary<SpiralloMqttState, string> _mqttStateTexts = new Dictionary<SpiralloMqttState, string>
        {
            [SpiralloMqttState.None] = "None",
            [SpiralloMqttState.Selected] = "Selected",
            [SpiralloMqttState.Preparing] = "Preparing",
            [SpiralloMqttState.Prepared] = "Prepared",
            [SpiralloMqttState.WaitingForRecording] = "WaitingForRecording",
            [SpiralloMqttState.Measuring] = "Measuring",
            [SpiralloMqttState.Paused] = "Paused",
            [SpiralloMqttState.Finished] = "Finished",
            [SpiralloMqttState.Canceled] = "Canceled",
            [SpiralloMqttState.Error] = "Error"
        };

        /// <summary>
        /// Chains to the main constructor with no view model, translation, logger or license
        /// provider and freshly created tab views, so every null-tolerant branch below is taken.
        /// </summary>
        public MainView() : this(null, null, null, null, new RecordingTabView(), new VideoTabView(), new ReportTabView(), new SettingsTabView(), new Pipe3DView())
        {
        }

        public MainView(MainViewModel viewModel, ITranslation translation, ILogger<MainView> logger, IValvaRiaLicenseProvider licenseProvider, RecordingTabView recordingTabView, VideoTabView videoTab, ReportTabView reportTabView, SettingsTabView settingsTabView, Pipe3DView pipe3DView)
        {
            // The tab views must be stored before InitializeComponent, because the designer code
            // only sets properties on these fields and adds them to pages without creating them; a
            // null field there would throw.
            this.recordingTabView = recordingTabView;
            this.videoTab = videoTab;
            this.reportTabView = reportTabView;
            this.settingsTabView = settingsTabView;
            this.pipe3DView = pipe3DView;
            _logger = logger;
            _translation = translation;
            _licenseProvider = licenseProvider;

            _logger?.LogDebug("MainView initializing");

            InitializeComponent();

            // Replaces the designer icon with the one associated with the running executable.
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            HideButtons();
            InitializeTranslations();

            // A static event keeps a reference to this form, so the handler is removed again in
            // CleanupEventHandlers.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged += OnSkinStyleChanged;

            if (viewModel != null)
            {
                // The view model has to be registered before InitializeBindings, which reads it
                // back with GetViewModel.
                mvvmContext1.SetViewModel(typeof(MainViewModel), viewModel);
            }

            SetupMeasurementInfoPanel();

            // Bindings, tab handlers and viewer-mode rules are skipped in design mode, where no
            // real services exist.
            if (!mvvmContext1.IsDesignMode)
            {
                InitializeBindings();
                SetupActivatedTab();
                ApplyViewerModeRestrictions();
            }

            FormClosing += MainView_FormClosing;
            Shown += MainView_Shown;

            _logger?.LogDebug("MainView initialized");
            // Runs the skin handler once so the initial colors match the active skin before any
            // style change occurs.
            OnSkinStyleChanged(null, EventArgs.Empty);
        }

        private void MainView_Shown(object sender, EventArgs e)
        {
            // Maximizing is deferred to Shown so it applies to the window once it is actually
            // displayed.
            WindowState = FormWindowState.Maximized;
            BringToFront();
            Activate();
        }

        private void MainView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches handlers on closing, before the view model's OnDestroy command runs from
            // FormClosed.
            CleanupEventHandlers();
        }

        private void CleanupEventHandlers()
        {
            // Disposing the orchestrator first stops MQTT callbacks from reaching controls that
            // are about to go away.
            _mqttOrchestrator?.Dispose();
            _mqttOrchestrator = null;
            DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged -= OnSkinStyleChanged;
            listBoxMeasurements.SelectedIndexChanged -= OnMeasurementSelectionChanged;
            listBoxMeasurements.DeleteRequested -= OnDeleteMeasurementRequested;
            listBoxMeasurements.OpenFolderRequested -= OnOpenMeasurementFolderRequested;
            _snackbar?.Dispose();
            _snackbar = null;
            if (_subscribedMeasurement != null)
            {
                _subscribedMeasurement.PropertyChanged -= OnSelectedMeasurementPropertyChanged;
                _subscribedMeasurement = null;
            }
            if (_viewModel != null)
            {
                // Mirrors the per-item subscriptions made in InitializeBindings and
                // OnMeasurementsCollectionChanged, so long-lived measurement objects stop
                // referencing this form.
                foreach (var m in _viewModel.Measurements)
                {
                    m.PropertyChanged -= OnAnyMeasurementStatusChanged;
                }
                _viewModel.Measurements.CollectionChanged -= OnMeasurementsCollectionChanged;
            }
        }

        private void SetupMeasurementInfoPanel()
        {
            layoutControlInfo.Visible = true;
        }

        private void HideButtons()
        {
            // Only the user manual and help buttons are hidden; settings stays visible, and all
            // three keep their click handlers.
            btnUserManual.Visible = false;
            btnHelp.Visible = false;
        }

        private void InitializeTranslations()
        {
            // Without a translation service the designer texts and the English field defaults stay
            // in place.
            if (_translation == null) return;

            // Each call sets the translated text and also passes the scope, key and topic to the
            // text helper, along with the same default shown in the designer.
            btnUserManual.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtUserManual", "User Manual"), CLASS_NAME, "TxtUserManual", AppTranslationTopic.Txt);
            btnSettings.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtSettings", "Settings"), CLASS_NAME, "TxtSettings", AppTranslationTopic.Txt);
            btnHelp.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtHelp", "Help"), CLASS_NAME, "TxtHelp", AppTranslationTopic.Txt);

            // The plus sign is prefixed outside the lookup, so translators supply only the words.
            btnAddNewMeasurement.SetTextRanorex($"+ {_translation.Txt(CLASS_NAME, "TxtAddNewMeasurement", "Add New Measurement")}", CLASS_NAME, "TxtAddNewMeasurement", AppTranslationTopic.Txt);
            labelMeasurementsHeader.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtMeasurements", "Measurements"), CLASS_NAME, "TxtMeasurements", AppTranslationTopic.Txt);
            labelMeasurementModeTitle.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtType", "Type:"), CLASS_NAME, "TxtType", AppTranslationTopic.Txt);
            chkLaser.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtLaser", "Laser"), CLASS_NAME, "TxtLaser", AppTranslationTopic.Txt);
            chkToF.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtToF", "ToF"), CLASS_NAME, "TxtToF", AppTranslationTopic.Txt);

            labelMeasurementInfoTitle.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtMeasurementInfo", "Measurement Info"), CLASS_NAME, "TxtMeasurementInfo", AppTranslationTopic.Txt);
            labelMeasurementIdCaption.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtMeasurementId", "MEASUREMENT ID"), CLASS_NAME, "TxtMeasurementId", AppTranslationTopic.Txt);
            labelCurrentModeCaption.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtCurrentMode", "CURRENT MODE"), CLASS_NAME, "TxtCurrentMode", AppTranslationTopic.Txt);
            labelStatusCaption.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtStatus", "STATUS"), CLASS_NAME, "TxtStatus", AppTranslationTopic.Txt);

            // Layout items and toggle texts are plain properties, so they are assigned directly
            // instead of going through the text helper.
            layoutGroupSessionDetails.Text = _translation.Txt(CLASS_NAME, "TxtSessionDetails", "Session Details");
            layoutItemDuration.Text = _translation.Txt(CLASS_NAME, "TxtDuration", "Duration");
            layoutItemDate.Text = _translation.Txt(CLASS_NAME, "TxtDate", "Date");
            layoutItemOperator.Text = _translation.Txt(CLASS_NAME, "TxtOperator", "Operator");
            layoutItemToggleCalibration.Text = _translation.Txt(CLASS_NAME, "TxtCameraCalibration", "Camera Calibration");
            toggleCalibration.Properties.OffText = _translation.Txt(CLASS_NAME, "TxtOff", "Off");
            toggleCalibration.Properties.OnText = _translation.Txt(CLASS_NAME, "TxtOn", "On");
            layoutItemSlope.Text = _translation.Txt(CLASS_NAME, "TxtSlope", "Slope");
            layoutItemIntercept.Text = _translation.Txt(CLASS_NAME, "TxtIntercept", "Intercept");

            tabPageMeasurement.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtTabMeasurement", "Measurement"), CLASS_NAME, "TxtTabMeasurement", AppTranslationTopic.Txt);
            tabPageVideo.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtTabVideo", "Video"), CLASS_NAME, "TxtTabVideo", AppTranslationTopic.Txt);
            tabPage3DView.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtTab3DView", "3D View"), CLASS_NAME, "TxtTab3DView", AppTranslationTopic.Txt);
            tabPageReport.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtTabReport", "Report"), CLASS_NAME, "TxtTabReport", AppTranslationTopic.Txt);

            searchMeasurements.Properties.NullValuePrompt = _translation.Txt(CLASS_NAME, "TxtSearchMeasurements", "Search measurements...");
            listBoxMeasurements.SetRanorex(_translation.Txt(CLASS_NAME, "TxtMeasurementsList", "Measurements list"), CLASS_NAME, "TxtMeasurementsList", AppTranslationTopic.Txt);
            tabControlMain.SetRanorex(_translation.Txt(CLASS_NAME, "TxtMainTabs", "Main tabs"), CLASS_NAME, "TxtMainTabs", AppTranslationTopic.Txt);

            _deviceWord = _translation.Txt(CLASS_NAME, "TxtDevice", "Device");
            _disconnectedText = _translation.Txt(CLASS_NAME, "TxtDeviceDisconnected", "Disconnected");
            _connectedText = _translation.Txt(CLASS_NAME, "TxtDeviceConnected", "Connected");
            _deviceLabelFormat = _translation.Txt(CLASS_NAME, "TxtDeviceLabelFormat", "<b>{0}</b>  {1}");
            _deviceCaptionFormat = _translation.Txt(CLASS_NAME, "TxtDeviceCaptionFormat", "{0}  {1}");
            // Builds a new dictionary rather than editing the old one; every state from the field
            // initializer gets a translated entry.
            _mqttStateTexts = new Dictionary<SpiralloMqttState, string>
            {
                [SpiralloMqttState.None] = _translation.Txt(CLASS_NAME, "TxtMqttNone", "None"),
                [SpiralloMqttState.Selected] = _translation.Txt(CLASS_NAME, "TxtMqttSelected", "Selected"),
                [SpiralloMqttState.Preparing] = _translation.Txt(CLASS_NAME, "TxtMqttPreparing", "Preparing"),
                [SpiralloMqttState.Prepared] = _translation.Txt(CLASS_NAME, "TxtMqttPrepared", "Prepared"),
                [SpiralloMqttState.WaitingForRecording] = _translation.Txt(CLASS_NAME, "TxtMqttWaitingForRecording", "WaitingForRecording"),
                [SpiralloMqttState.Measuring] = _translation.Txt(CLASS_NAME, "TxtMqttMeasuring", "Measuring"),
                [SpiralloMqttState.Paused] = _translation.Txt(CLASS_NAME, "TxtMqttPaused", "Paused"),
                [SpiralloMqttState.Finished] = _translation.Txt(CLASS_NAME, "TxtMqttFinished", "Finished"),
                [SpiralloMqttState.Canceled] = _translation.Txt(CLASS_NAME, "TxtMqttCanceled", "Canceled"),
                [SpiralloMqttState.Error] = _translation.Txt(CLASS_NAME, "TxtMqttError", "Error")
            };
            // The list box translates its own status texts, which UpdateMeasurementInfo later
            // reads through GetStatusDisplayText.
            listBoxMeasurements.InitializeTranslations(_translation);
            _measurementDeletedText = _translation.Txt(CLASS_NAME, "TxtMeasurementDeleted", "Measurement deleted");
            _undoText = _translation.Txt(CLASS_NAME, "TxtUndo", "UNDO");
        }

        /// <summary>
        /// Called after every check change so both mode buttons reflect their current Checked
        /// state.
        /// </summary>
        private void UpdateModeButtonAppearance()
        {
            SetModeButtonActive(chkLaser, chkLaser.Checked);
            SetModeButtonActive(chkToF, chkToF.Checked);
        }

        private static void SetModeButtonActive(DevExpress.XtraEditors.CheckButton btn, bool active)
        {
            // Active buttons get explicit back and fore colors; inactive ones clear the Use flags
            // and fall back to the skin's colors.
            if (active)
            {
                btn.Appearance.BackColor   = System.Drawing.Color.FromArgb(0, 120, 212);
                btn.Appearance.ForeColor   = System.Drawing.Color.White;
                btn.Appearance.Options.UseBackColor = true;
                btn.Appearance.Options.UseForeColor = true;
            }
            else
            {
                btn.Appearance.Options.UseBackColor = false;
                btn.Appearance.Options.UseForeColor = false;
            }

            // Hover overrides are always switched off, so hovering shows the skin's hover look
            // regardless of the active state.
            btn.AppearanceHovered.Options.UseBackColor = false;
            btn.AppearanceHovered.Options.UseForeColor = false;
        }

        private void InitializeBindings()
        {
            // The typed fluent API maps form events to view model commands: Load runs OnCreate,
            // FormClosed runs OnDestroy, and the window title follows Title.
            var fluentApi = mvvmContext1.OfType<MainViewModel>();

            fluentApi.WithEvent<EventArgs>(this, nameof(Load))
                .EventToCommand(x => x.OnCreate);

            fluentApi.WithEvent<FormClosedEventArgs>(this, nameof(FormClosed))
                .EventToCommand(x => x.OnDestroy);

            fluentApi.SetBinding(this, view => view.Text, x => x.Title);

            _viewModel = mvvmContext1.GetViewModel<MainViewModel>();
            // Without a view model none of the list, tab or MQTT wiring below happens, and the
            // form shows only designer defaults.
            if (_viewModel == null)
            {
                _logger?.LogError("Failed to get MainViewModel from MVVMContext");
                return;
            }

            SetupTopNavigationButtons(_viewModel);

            // The list shows the filtered collection, while the counts and status subscriptions
            // use the full Measurements collection.
            listBoxMeasurements.DataSource = _viewModel.FilteredMeasurements;
            listBoxMeasurements.DisplayMember = "Date";
            listBoxMeasurements.SelectedIndexChanged += OnMeasurementSelectionChanged;

            searchMeasurements.EditValueChanged += (s, e) =>
            {
                // Typing in the search box feeds FilterText, which the view model uses to produce
                // FilteredMeasurements; a null text becomes an empty filter.
                _viewModel.FilterText = searchMeasurements.Text ?? string.Empty;
            };

            // Every existing measurement gets the status handler; items added later are covered by
            // OnMeasurementsCollectionChanged.
            foreach (var m in _viewModel.Measurements)
            {
                m.PropertyChanged += OnAnyMeasurementStatusChanged;
            }

            // Restores the initial selection: subscribes to it and loads its per-measurement
            // calibration toggle before the Toggled handler is attached further down.
            if (_viewModel.SelectedMeasurement != null)
            {
                SubscribeToMeasurementChanges(_viewModel.SelectedMeasurement);
                var perMeasurementCalibration = settingsTabView.LoadSettingsForMeasurement(_viewModel.SelectedMeasurement);
                ApplyMeasurementCalibrationToggle(perMeasurementCalibration);
            }

            btnAddNewMeasurement.Click += async (s, e) =>
            {
                // No new measurement while recording is in progress; a missing recording view
                // model does not block the add.
                if (recordingTabView.GetViewModel()?.IsNotMeasuring == false)
                    return;
                var newMeasurement = await _viewModel.AddNewMeasurement();
                if (newMeasurement != null)
                {
                    // Calibration is seeded before selecting, so the details panel shown by the
                    // selection change already includes the seeded values.
                    SeedMeasurementCalibrationFromLastKnown(newMeasurement);
                    // Assigning SelectedItem fires SelectedIndexChanged, which runs
                    // OnMeasurementSelectionChanged for the new item.
                    listBoxMeasurements.SelectedItem = newMeasurement;
                }
            };

            listBoxMeasurements.DeleteRequested += OnDeleteMeasurementRequested;
            listBoxMeasurements.OpenFolderRequested += OnOpenMeasurementFolderRequested;

            var recordingVm = recordingTabView.GetViewModel();
            // Calibration editors are enabled only while the recording view model reports a
            // selected measurement; OnPropertyChanged keeps Enabled in step with that property.
            toggleCalibration.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", recordingVm, nameof(recordingVm.HasSelectedMeasurement), false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            spinEditSlope.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", recordingVm, nameof(recordingVm.HasSelectedMeasurement), false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            spinEditIntercept.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", recordingVm, nameof(recordingVm.HasSelectedMeasurement), false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // The list, the laser mode button and the search box are disabled while a measurement
            // is running, so the selection cannot change mid-recording.
            listBoxMeasurements.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", recordingVm, nameof(recordingVm.IsNotMeasuring), false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            chkLaser.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", recordingVm, nameof(recordingVm.IsNotMeasuring), false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            searchMeasurements.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", recordingVm, nameof(recordingVm.IsNotMeasuring), false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // The recording view model receives the initial selection directly; the video view
            // model receives it only when it is not null, and the report view model always
            // receives it.
            recordingVm.SelectedMeasurement = _viewModel.SelectedMeasurement;
            if (recordingVm.SelectedMeasurement != null)
            {
                videoTab.GetViewModel().SelectedMeasurement = _viewModel.SelectedMeasurement;
            }
            reportTabView.GetViewModel().SelectedMeasurement = _viewModel.SelectedMeasurement;
            // Reprocessing asked for by the video tab first switches to the measurement tab, then
            // reprocesses with a new index instead of the existing one.
            videoTab.RequestReprocessing = async () =>
            {
                tabControlMain.SelectedTabPage = tabPageMeasurement;
                await recordingTabView.ReprocessMeasurementAndProcess(useExistingIndex: false);
            };
            // Attached only after the initial toggle state was applied above.
            toggleCalibration.Toggled += OnMeasurementCalibrationToggled;

            if (_viewModel.SelectedMeasurement != null)
            {
                UpdateMeasurementInfo(_viewModel.SelectedMeasurement);
            }
            else
            {
                ClearMeasurementInfo();
            }

            UpdateMeasurementCounts(_viewModel);
            UpdateResultTabsAvailability(_viewModel.SelectedMeasurement);

            _viewModel.Measurements.CollectionChanged += OnMeasurementsCollectionChanged;

            // Comes last because the orchestrator callbacks need both the recording view model and
            // the fully wired list.
            InitializeMqttOrchestrator(recordingVm);
        }

        private void SetupActivatedTab()
        {
            // Leaving the video tab always deactivates it; entering the report tab activates it,
            // and entering the 3D tab rebuilds the scene every time.
            tabControlMain.SelectedPageChanged += (object s, DevExpress.XtraTab.TabPageChangedEventArgs e) =>
            {
                if (e.PrevPage == tabPageVideo)
                    videoTab.OnTabDeactivated();

                if (e.Page == tabPageReport)
                {
                    reportTabView.OnTabActivated();
                }
                else if (e.Page == tabPage3DView)
                {
                    Setup3DViewTab();
                }
            };
        }

        private async void Setup3DViewTab()
        {
            // The 3D control is initialized lazily; if it reports it is not ready, no scene is
            // built.
            pipe3DView.InitializeEyeshot();
            if (!pipe3DView.IsDesignReady)
            {
                return;
            }
            if (pipe3DView.ViewModel == null)
            {
                // The 3D view model is resolved once from the service provider and then reused on
                // later visits.
                pipe3DView.ViewModel = Program.ServiceProvider.GetRequiredService<Pipe3DViewModel>();
            }

            var vm = pipe3DView.ViewModel;
            // The selection is captured so that results finished in the background can be checked
            // against the current selection.
            var selected = _viewModel.SelectedMeasurement;
            pipe3DView.ShowLoading();
            // Setup and BuildScene run on the thread pool; after each await the method continues
            // on the UI thread, where the controls are touched.
            await System.Threading.Tasks.Task.Run(() => vm.Setup(selected));
            // Drops stale work: if the form closed or the user picked another measurement during
            // setup, nothing is loaded. For example, selecting A, opening 3D and then selecting B
            // starts a second run for B, and the run for A returns here.
            if (IsDisposed || _viewModel?.SelectedMeasurement != selected)
            {
                return;
            }
            if (vm.SceneConfiguration != null)
            {
                var meshResult = await Task.Run(() => vm.BuildScene());
                if (IsDisposed || _viewModel?.SelectedMeasurement != selected)
                {
                    return;
                }
                pipe3DView.LoadScene(meshResult);
                // Display settings are applied after each scene load so the new scene uses the
                // current grid opacity and line thickness.
                ApplyDisplaySettingsTo3DView();
            }
            else
            {
                // Without a scene configuration the previous scene is cleared, so an old
                // measurement's model is not left on screen.
                pipe3DView.ClearScene();
            }
        }

        private void ApplyDisplaySettingsTo3DView()
        {
            // Grid opacity and line thickness come from the shared SpiralloSettings service, which
            // the settings view edits.
            var settings = Program.ServiceProvider.GetRequiredService<SpiralloSettings>();
            pipe3DView.ApplyDisplaySettings(settings.GridOpacityPercent, settings.LineThickness);
        }

        private void OnMeasurementSelectionChanged(object sender, EventArgs e)
        {
            // Deletion and undo set this flag while the list changes underneath, so the index
            // changes they cause do not count as user selections.
            if (listBoxMeasurements.SuppressSelectionChange)
            {
                return;
            }

            var selected = listBoxMeasurements.SelectedItem as Measurement;
            if (selected != null && _viewModel != null)
            {
                // The new measurement is subscribed first, and only then is it pushed to the main,
                // recording, video and report view models and the orchestrator.
                SubscribeToMeasurementChanges(selected);
                _viewModel.SelectedMeasurement = selected;
                recordingTabView.GetViewModel().SelectedMeasurement = selected;
                videoTab.GetViewModel().SelectedMeasurement = selected;
                reportTabView.GetViewModel().SelectedMeasurement = selected;
                _mqttOrchestrator?.NotifySelectedMeasurementChanged(selected);
                // Settings are loaded per measurement; a null result means none were saved and the
                // app-level calibration applies (see ApplyMeasurementCalibrationToggle).
                var perMeasurementCalibration = settingsTabView.LoadSettingsForMeasurement(selected);
                ApplyMeasurementCalibrationToggle(perMeasurementCalibration);

                UpdateMeasurementInfo(selected);
                // Scan statistics in the settings view are refreshed from MockReportDataProvider
                // built with a default ReportSettings, not from the selected measurement.
                settingsTabView.UpdateScanStats(MockReportDataProvider.FromSettings(new ReportSettings(), null).ScanStats);
                UpdateResultTabsAvailability(selected);
                // Only rebuilds 3D when that tab is visible; otherwise the rebuild waits until the
                // tab is entered.
                if (tabControlMain.SelectedTabPage == tabPage3DView)
                {
                    Setup3DViewTab();
                }
            }
            else if (_viewModel != null)
            {
                // Null selection, or an item that is not a Measurement: every consumer is cleared
                // and the result tabs are disabled.
                UnsubscribeMeasurementChanges();
                _viewModel.SelectedMeasurement = null;
                recordingTabView.GetViewModel().SelectedMeasurement = null;
                videoTab.GetViewModel().SelectedMeasurement = null;
                reportTabView.GetViewModel().SelectedMeasurement = null;
                _mqttOrchestrator?.NotifySelectedMeasurementChanged(null);
                ClearMeasurementInfo();
                UpdateResultTabsAvailability(null);
            }
        }
     
        private void OnMeasurementsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                // Keeps the status handler attached to the items in the collection: added items
                // get it and removed items lose it.
                foreach (Measurement m in e.NewItems)
                    m.PropertyChanged += OnAnyMeasurementStatusChanged;
            }
            if (e.OldItems != null)
            {
                foreach (Measurement m in e.OldItems)
                    m.PropertyChanged -= OnAnyMeasurementStatusChanged;
            }

            if (_viewModel != null)
            {
                // The total label is recomputed after every collection change, e.g. an add taking
                // the count from 5 to 6.
                UpdateMeasurementCounts(_viewModel);
            }
        }

        private void OnAnyMeasurementStatusChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Status matters here; other property changes on non-selected measurements are
            // ignored.
            if (e.PropertyName != nameof(Measurement.Status))
            {
                return;
            }

            if (InvokeRequired)
            {
                // Status can change off the UI thread; Invoke re-runs this handler synchronously
                // on the UI thread and this call then returns.
                Invoke(new Action(() => OnAnyMeasurementStatusChanged(sender, e)));
                return;
            }

            // Redraws the list so each row's status text and color match.
            listBoxMeasurements.Refresh();

            var selected = _viewModel?.SelectedMeasurement;
            // The details panel and tab availability follow only the selected measurement.
            if (selected != null && ReferenceEquals(sender, selected))
            {
                UpdateMeasurementInfo(selected);
                UpdateResultTabsAvailability(selected);
            }
        }

        private void SetupTopNavigationButtons(MainViewModel viewModel)
        {
            chkLaser.Checked = true;
            // Only laser mode is selectable: ToF is disabled, and laser starts checked.
            chkToF.Enabled = false;
            UpdateModeButtonAppearance();

            // Both buttons share a group, so checking one unchecks the other and both fire
            // CheckedChanged; only the one that became checked changes the mode, and both repaint.
            chkLaser.CheckedChanged += (s, e) =>
            {
                if (chkLaser.Checked)
                {
                    viewModel.CurrentMode = MeasurementMode.Laser;
                    recordingTabView.UpdateCurrentMode(MeasurementMode.Laser);
                }
                UpdateModeButtonAppearance();
            };
            chkToF.CheckedChanged += (s, e) =>
            {
                if (chkToF.Checked)
                {
                    viewModel.CurrentMode = MeasurementMode.ToF;
                    recordingTabView.UpdateCurrentMode(MeasurementMode.ToF);
                }
                UpdateModeButtonAppearance();
            };
            btnUserManual.TabStop = false;
            btnSettings.TabStop = false;
            btnHelp.TabStop = false;

            btnUserManual.Click += (s, e) => viewModel.OpenUserManual();
            // The settings button works as a toggle, opening the settings view or closing it if it
            // is already visible.
            btnSettings.Click += (s, e) =>
            {
                if (settingsTabView.Visible)
                    CloseSettingsTab();
                else
                    OpenSettingsTab();
            };
            settingsTabView.CloseRequested += (s, e) =>
            {
                CloseSettingsTab();
            };
            btnHelp.Click += (s, e) => viewModel.OpenHelp();
        }

        private void InitializeMqttOrchestrator(RecordingTabViewModel recordingVm)
        {
            _mqttOrchestrator = Program.ServiceProvider.GetService<IMqttMeasurementOrchestrator>();
            // Without a registered orchestrator (GetService returns null) or without a view model,
            // MQTT control is not set up and the device status label is never updated.
            if (_mqttOrchestrator == null || _viewModel == null)
            {
                return;
            }

            // The callbacks let remote MQTT commands drive the same operations as the UI: create,
            // start, pause, stop, resume, select a measurement and hand over the live video panel.
            var callbacks = new MqttOrchestratorCallbacks(
                CreateMeasurementAsync: () => _viewModel.AddNewMeasurement(),
                StartMeasurementAsync: () => recordingVm.StartMeasurementAsync(),
                PauseMeasurementAsync: () => recordingVm.PauseMeasurement(),
                StopMeasurementAsync: () => StopMeasurementFromMqttAsync(recordingVm),
                ResumeMeasurementAsync: () => recordingVm.ResumeMeasurementAsync(),
                GetLiveVideoPanelHandle: () =>
                {
                    // The panel handle is also stored on the recording view model so live video is
                    // rendered into the recording panel.
                    recordingVm.LiveVideoPanelHandle = recordingTabView.PanelRecordingHandle;
                    return recordingTabView.PanelRecordingHandle;
                },
                SetSelectedMeasurement: measurement =>
                {
                    // Setting the list selection runs OnMeasurementSelectionChanged, which updates
                    // every view; the recording view model is also assigned directly.
                    listBoxMeasurements.SelectedItem = measurement;
                    recordingVm.SelectedMeasurement = measurement;
                });

            // Connection and state events only update the view model's device object;
            // OnDeviceStatusChanged redraws the labels from its PropertyChanged.
            _mqttOrchestrator.DeviceConnectionChanged += (_, connected) =>
            {
                _viewModel.Device.IsConnected = connected;
            };
            _mqttOrchestrator.DeviceStateChanged += (_, state) =>
            {
                _viewModel.Device.CurrentMqttState = state;
            };
            _mqttOrchestrator.ModeChangeRequested += (_, mode) =>
            {
                // Only a request for laser mode is acted on, since ToF is disabled in the UI.
                if (mode == MeasurementMode.Laser)
                {
                    chkLaser.Checked = true;
                }
            };

            // Both the event handlers and the callbacks are in place before Initialize runs.
            _mqttOrchestrator.Initialize(callbacks);

            _viewModel.Device.PropertyChanged += OnDeviceStatusChanged;
            // Called once by hand so the status bar shows the current device state right away, not
            // only after the first change.
            OnDeviceStatusChanged(_viewModel.Device, new PropertyChangedEventArgs(nameof(DeviceStatus.IsConnected)));
        }

        private async Task StopMeasurementFromMqttAsync(RecordingTabViewModel recordingVm)
        {
            // The start time is captured once so every progress report can work out elapsed time
            // from the same point.
            var startTime = System.DateTime.UtcNow;
            try
            {
                await recordingVm.StopMeasurement(progressPercent =>
                {
                    recordingTabView.UpdateMainProgress(progressPercent, startTime);
                });
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the orchestrator's stop call finishes
                // normally even if the stop failed.
                _logger?.LogError(ex, "Error while stopping measurement from MQTT.");
            }
            finally
            {
                // The recording state is reset whether the stop succeeded or not.
                recordingVm.ResetStateAfterStop();
            }
        }

        private void OnDeviceStatusChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_viewModel == null) return;

            // Every device property change redraws both the status label and the bar caption,
            // whichever property changed.
            var device = _viewModel.Device;
            string statusText = GetDeviceStatusText(device);
            labelDeviceConnected.Text = string.Format(_deviceLabelFormat, _deviceWord, statusText);
            barStaticDeviceStatus.Caption = string.Format(_deviceCaptionFormat, _deviceWord, statusText);

            // Specific MQTT states take precedence; any other state, or no state, falls back on
            // the connection flag. Measuring uses the same color as a connected device in such a
            // state, and Finished and Canceled use the same color as disconnected.
            Color indicatorColor = device.CurrentMqttState switch
            {
                SpiralloMqttState.WaitingForRecording => Color.FromArgb(70, 130, 180),
                SpiralloMqttState.Measuring => Color.FromArgb(46, 139, 87),
                SpiralloMqttState.Paused => Color.FromArgb(218, 165, 32),
                SpiralloMqttState.Error => Color.FromArgb(220, 53, 69),
                SpiralloMqttState.Finished or SpiralloMqttState.Canceled => Color.FromArgb(108, 117, 125),
                _ => device.IsConnected ? Color.FromArgb(46, 139, 87) : Color.FromArgb(108, 117, 125)
            };
            labelDeviceDot.Appearance.ForeColor = indicatorColor;
        }

        private string GetDeviceStatusText(DeviceStatus device)
        {
            // Disconnected wins over any stale MQTT state still stored on the device.
            if (!device.IsConnected)
            {
                return _disconnectedText;
            }

            // When the state holds no value the pattern fails, and the plain connected text is
            // shown.
            if (device.CurrentMqttState is not SpiralloMqttState mqttState)
            {
                return _connectedText;
            }

            // A state missing from the dictionary also falls back to the connected text.
            return _mqttStateTexts.TryGetValue(mqttState, out var text)
                ? text
                : _connectedText;
        }

        private void UpdateMeasurementInfo(Measurement measurement)
        {
            // Callers pass a non-null selection; clearing the panel goes through
            // ClearMeasurementInfo instead.
            ArgumentNullException.ThrowIfNull(measurement);

            // The ID field shows the measurement date in general short date-and-time format, and
            // the Date field further down shows the short date only.
            labelMeasurementId.Text = measurement.Date.ToString("g");
            labelCurrentMode.Text = $"●  {measurement.ModeText}";
            var modeColor = measurement.Mode == MeasurementMode.Laser
                ? Color.FromArgb(50, 50, 55)
                : Color.FromArgb(70, 130, 180);
            labelCurrentMode.Appearance.BackColor = modeColor;

            // Status text and color come from the list box, so the badge and the list row always
            // agree.
            labelStatus.Text = $"●  {listBoxMeasurements.GetStatusDisplayText(measurement.Status)}";
            labelStatus.Appearance.BackColor = MeasurementListBox.GetStatusColor(measurement.Status);
            // Called after the text changes, since the badge width depends on that text.
            FitStatusBadge();
            labelDuration.Text = measurement.DurationDisplay;
            labelDate.Text = measurement.Date.ToString("d");
            labelOperator.Text = measurement.Operator;

            // Slope and intercept are shown only while the calibration toggle is on; otherwise, or
            // when a value is missing, the editors get null and show nothing.
            bool showCalibration = toggleCalibration.IsOn;
            EnsureMeasurementCalibrationLoaded(measurement, showCalibration);
            spinEditSlope.EditValue = showCalibration && measurement.CalibrationSlope.HasValue
                ? (decimal)measurement.CalibrationSlope.Value
                : null;
            spinEditIntercept.EditValue = showCalibration && measurement.CalibrationIntercept.HasValue
                ? (decimal)measurement.CalibrationIntercept.Value
                : null;

            // Lets the recording tab recompute its remaining-time estimate for the newly shown
            // measurement.
            recordingTabView.UpdateEstimatedTimeRemaining();
        }

        private void FitStatusBadge()
        {
            // Width is capped at the space left in the header minus a 12-pixel margin, but never
            // below 80. With a 261-pixel header and the badge at x=15, available is 234, so a
            // 120-pixel text gives a width of 120.
            int available = System.Math.Max(80,
                panelMeasurementInfoHeader.ClientSize.Width - labelStatus.Left - 12);
            int content = labelStatus.CalcBestSize().Width;
            labelStatus.AutoSize = true;
            labelStatus.Width = System.Math.Min(available, content);
        }

        private static void EnsureMeasurementCalibrationLoaded(Measurement measurement, bool showCalibration)
        {
            // Calibration is read from disk only when it is displayed, the measurement is laser,
            // it has paths, and at least one of slope and intercept is still missing.
            if (!showCalibration ||
                measurement.Mode != MeasurementMode.Laser ||
                measurement.Paths == null ||
                (measurement.CalibrationSlope.HasValue && measurement.CalibrationIntercept.HasValue))
            {
                return;
            }

            // Reads slope and intercept from the measurement's index file; a null result leaves
            // the measurement unchanged.
            var calibration = LaserCalibrationParser.LoadFromVifFile(measurement.Paths.IndexFilePath);
            if (calibration == null)
            {
                return;
            }

            // Storing the values on the measurement means later refreshes take the early return
            // above and skip the file read.
            measurement.CalibrationSlope = calibration.Slope;
            measurement.CalibrationIntercept = calibration.Intercept;
        }

        private void ClearMeasurementInfo()
        {
            labelMeasurementId.Text = "-";
            labelCurrentMode.Text = "-";
            // Both badges fall back to a neutral background while nothing is selected.
            labelCurrentMode.Appearance.BackColor = Color.FromArgb(128, 128, 128);
            labelStatus.Text = "-";
            labelStatus.Appearance.BackColor = Color.FromArgb(128, 128, 128);
            labelDuration.Text = "-";
            labelDate.Text = "-";
            labelOperator.Text = "-";
            // Calibration editors show zero here, whereas UpdateMeasurementInfo clears them to
            // null when calibration is hidden.
            spinEditSlope.EditValue = 0m;
            spinEditIntercept.EditValue = 0m;
        }
        
        private void OpenSettingsTab()
        {
            _previousTabPage = tabControlMain.SelectedTabPage;
            // The video tab is deactivated just as when switching tabs, because hiding the tab
            // control raises no page-change event.
            if (_previousTabPage == tabPageVideo)
                videoTab.OnTabDeactivated();

            // The settings view replaces the whole tab control instead of being a tab, so it stays
            // reachable while the result tabs are disabled.
            tabControlMain.Visible = false;
            settingsTabView.Visible = true;
            settingsTabView.BringToFront();

            var selected = listBoxMeasurements.SelectedItem as Measurement;
            if (selected != null)
            {
                // Reloads the selected measurement's settings so the view opens with its values,
                // and keeps the calibration toggle in the details panel in step.
                var perMeasurementCalibration = settingsTabView.LoadSettingsForMeasurement(selected);
                ApplyMeasurementCalibrationToggle(perMeasurementCalibration);
                settingsTabView.UpdateScanStats(MockReportDataProvider.FromSettings(new ReportSettings(), null).ScanStats);
            }
        }
        
        private void CloseSettingsTab()
        {
            settingsTabView.Visible = false;
            tabControlMain.Visible = true;
            if (_previousTabPage != null)
            {
                // Returns to the tab that was showing before settings opened; if none was
                // recorded, the current page stays.
                tabControlMain.SelectedTabPage = _previousTabPage;
            }

            // Settings may have changed the grid opacity or line thickness, so they are pushed to
            // the 3D view on every close.
            ApplyDisplaySettingsTo3DView();
        }
        
        private void UpdateMeasurementCounts(MainViewModel viewModel)
        {
            if (_translation != null)
            {
                // The count is passed as a format argument, so with 5 measurements the default
                // text becomes "Total Measurements: 5".
                labelTotalMeasurements.Text = _translation.Txt(CLASS_NAME, "TxtTotalMeasurements", "Total Measurements: {0}", viewModel.TotalMeasurements);
            }
            else
            {
                labelTotalMeasurements.Text = $"Total Measurements: {viewModel.TotalMeasurements}";
            }
        }

        private void SubscribeToMeasurementChanges(Measurement measurement)
        {
            // Unsubscribing first keeps the handler on a single measurement and prevents a double
            // subscription when the same item is selected again.
            UnsubscribeMeasurementChanges();
            _subscribedMeasurement = measurement;
            _subscribedMeasurement.PropertyChanged += OnSelectedMeasurementPropertyChanged;
        }

        private void UnsubscribeMeasurementChanges()
        {
            if (_subscribedMeasurement != null)
            {
                _subscribedMeasurement.PropertyChanged -= OnSelectedMeasurementPropertyChanged;
                _subscribedMeasurement = null;
            }
        }

        private async void OnDeleteMeasurementRequested(object sender, MeasurementDeleteRequestedEventArgs e)
        {
            if (_viewModel == null)
            {
                return;
            }

            // Deletion is blocked while recording, as adding is.
            if (recordingTabView.GetViewModel()?.IsNotMeasuring == false)
                return;

            Measurement measurement = e.Measurement;
            // Selection and position are recorded before deleting, since afterwards the item is no
            // longer in the collection; undo uses both.
            bool wasSelected = ReferenceEquals(_viewModel.SelectedMeasurement, measurement);
            int index = _viewModel.Measurements.IndexOf(measurement);

            // Removal shifts the list's selection; suppressing it avoids treating that shift as a
            // user choice. The finally block turns handling back on even if the delete throws.
            listBoxMeasurements.SuppressSelectionChange = true;
            bool success;
            try
            {
                success = await _viewModel.DeleteMeasurementAsync(measurement);
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Failed to delete measurement");
                // A failed delete is logged and offers no undo.
                return;
            }
            finally
            {
                listBoxMeasurements.SuppressSelectionChange = false;
            }

            if (!success)
            {
                return;
            }

            if (wasSelected)
            {
                // Clears the selection and then runs the handler directly, so the cleared state
                // reaches every view even if setting the index raises no event.
                listBoxMeasurements.SelectedIndex = -1;
                OnMeasurementSelectionChanged(this, EventArgs.Empty);
            }

            // Only one pending undo exists; a newer deletion replaces it, and its snackbar
            // replaces the old one.
            _pendingUndoMeasurement = measurement;
            _pendingUndoWasSelected = wasSelected;
            _pendingUndoIndex = index;

            ShowUndoSnackbar();
        }

        private void ShowUndoSnackbar()
        {
            // Disposing the previous snackbar leaves only the latest deletion undoable.
            _snackbar?.Dispose();

            // The third argument, 10000, is passed to SnackbarPanel as given.
            _snackbar = new Controls.SnackbarPanel(_measurementDeletedText, _undoText, 10000);
            _snackbar.ActionClicked += OnUndoSnackbarActionClick;

            // Hosted on the list's container when it has one, so the bar appears at the bottom of
            // the measurement list.
            var hostControl = listBoxMeasurements.Parent ?? this;
            hostControl.Controls.Add(_snackbar);
            _snackbar.ShowAtBottom(hostControl);
        }

        private async void OnUndoSnackbarActionClick(object sender, EventArgs e)
        {
            if (_viewModel == null || _pendingUndoMeasurement == null)
            {
                return;
            }

            Measurement measurement = _pendingUndoMeasurement;
            bool wasSelected = _pendingUndoWasSelected;
            int index = _pendingUndoIndex;

            // The pending state is cleared before awaiting, so a second click during the restore
            // finds nothing to undo and returns.
            _pendingUndoMeasurement = null;
            _pendingUndoIndex = -1;

            listBoxMeasurements.SuppressSelectionChange = true;
            try
            {
                // The measurement goes back at the index it had before deletion, with selection
                // changes suppressed as in the delete path.
                await _viewModel.UndoDeleteMeasurementAsync(measurement, index);
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Failed to undo measurement deletion");
                // On failure the snackbar stays, but the pending state is already cleared, so a
                // further click does nothing.
                return;
            }
            finally
            {
                listBoxMeasurements.SuppressSelectionChange = false;
            }

            if (wasSelected)
            {
                // The selection is restored only if the deleted item had been selected, and the
                // handler is run so every view picks it up again.
                listBoxMeasurements.SelectedItem = measurement;
                OnMeasurementSelectionChanged(this, EventArgs.Empty);
            }

            _snackbar?.Dispose();
            _snackbar = null;
        }

        private async void OnOpenMeasurementFolderRequested(object sender, MeasurementOpenFolderRequestedEventArgs e)
        {
            if (_viewModel == null)
            {
                return;
            }

            await _viewModel.OpenMeasurementFolderAsync(e.Measurement);
        }

        private void OnSelectedMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is not Measurement measurement)
            {
                return;
            }

            // Only status and calibration changes refresh the panel; status text is included
            // because the badge shows it.
            if (e.PropertyName == nameof(Measurement.Status) ||
                e.PropertyName == nameof(Measurement.StatusText) ||
                e.PropertyName == nameof(Measurement.CalibrationSlope) ||
                e.PropertyName == nameof(Measurement.CalibrationIntercept))
            {
                if (InvokeRequired)
                {
                    // Same marshalling as for other measurements: Invoke re-runs the handler on
                    // the UI thread, and this call returns.
                    Invoke(new Action(() => OnSelectedMeasurementPropertyChanged(sender, e)));
                    return;
                }

                UpdateMeasurementInfo(measurement);
                listBoxMeasurements.Refresh();
                UpdateResultTabsAvailability(measurement);

                // When a measurement completes, the video data and ignored angles are loaded, the
                // report is refreshed, and the view jumps to the report tab.
                if (e.PropertyName == nameof(Measurement.Status) &&
                    measurement.Status == MeasurementStatus.Completed)
                {

                    var videoVm = videoTab.GetViewModel();
                    var reportVm = reportTabView.GetViewModel();
                    videoVm.LoadIgnoredAngles();
                    // Started without awaiting; the discard leaves the load to run in the
                    // background.
                    _ = videoVm.LoadVideoAndChartDataSafeAsync(default);
                    reportVm.SelectedMeasurement = null; // this is needed to refresh the report data and thus the diagram
                    reportVm.SelectedMeasurement = measurement;
                    // The report tab was enabled by UpdateResultTabsAvailability just above, so it
                    // can be selected here.
                    tabControlMain.SelectedTabPage = tabPageReport;
                    reportTabView.OnTabActivated();
                    // Inspection video is enabled only after a measurement has completed.
                    videoVm.InspectionVideoEnabled = true;
                }
            }
        }

        private void OnMeasurementCalibrationToggled(object sender, EventArgs e)
        {
            // Ignores toggles made by the code itself (flag set) and toggles while nothing is
            // selected, so nothing is saved without a measurement.
            if (_suppressCalibrationSave || _viewModel?.SelectedMeasurement == null)
            {
                return;
            }

            var settingsVm = settingsTabView.GetViewModel();
            settingsVm.Settings.EnableCameraCalibration = toggleCalibration.IsOn;
            // The toggle is stored in the settings view model and saved per measurement, then the
            // panel refreshes to show or hide slope and intercept.
            settingsVm.SaveMeasurementSettings();
            UpdateMeasurementInfo(_viewModel.SelectedMeasurement);
        }

        private void SeedMeasurementCalibrationFromLastKnown(Measurement measurement)
        {
            var settings = Program.ServiceProvider.GetRequiredService<SpiralloSettings>();
            // Seeding happens only if camera calibration is enabled app-wide and the orchestrator
            // has a last-known calibration.
            if (!settings.EnableCameraCalibration)
            {
                return;
            }
            var cal = _mqttOrchestrator?.LastKnownCalibration;
            if (cal == null)
            {
                return;
            }
            measurement.CalibrationSlope = cal.Slope;
            measurement.CalibrationIntercept = cal.Intercept;
        }

        private void ApplyMeasurementCalibrationToggle(bool? perMeasurementCalibration)
        {
            var settingsVm = settingsTabView.GetViewModel();
            var viewerMode = _licenseProvider?.IsViewerMode == true;

            // No saved value for this measurement: the app-level setting is adopted and, outside
            // viewer mode, saved as the measurement's own value.
            if (perMeasurementCalibration == null)
            {
                var appLevel = settingsVm.GetAppLevelCalibration();
                // The flag is set only around the IsOn assignment, so
                // OnMeasurementCalibrationToggled skips it; finally clears it even if the
                // assignment throws.
                _suppressCalibrationSave = true;
                try
                {
                    toggleCalibration.IsOn = appLevel;
                }
                finally
                {
                    _suppressCalibrationSave = false;
                }

                settingsVm.Settings.EnableCameraCalibration = appLevel;
                if (!viewerMode)
                {
                    settingsVm.SaveMeasurementSettings();
                }
                return;
            }

            // A saved per-measurement value is only displayed; nothing is written back.
            _suppressCalibrationSave = true;
            try
            {
                toggleCalibration.IsOn = perMeasurementCalibration.Value;
            }
            finally
            {
                _suppressCalibrationSave = false;
            }
        }

        private void UpdateResultTabsAvailability(Measurement measurement)
        {
            // Video, 3D and report need a completed measurement; a null measurement also counts as
            // not completed.
            var isCompleted = measurement?.Status == MeasurementStatus.Completed;

            tabPageVideo.PageEnabled = isCompleted;
            tabPage3DView.PageEnabled = isCompleted;
            tabPageReport.PageEnabled = isCompleted;

            // If the current page was just disabled, the view returns to the measurement tab, so a
            // disabled page is never left showing.
            if (!isCompleted && !ReferenceEquals(tabControlMain.SelectedTabPage, tabPageMeasurement))
                tabControlMain.SelectedTabPage = tabPageMeasurement;
        }

        private void OnSkinStyleChanged(object sender, EventArgs e)
        {
            var isDark = IsCurrentSkinDark();
            // Walks every control in the form, then re-applies the viewer-mode look, which the
            // walk leaves alone.
            ApplyLabelColorsRecursive(this, isDark);
            ApplyViewerModeVisualStyle();

            // In dark skins the search text is white with a dimmer prompt; light skins return to
            // the skin color and the system gray-text prompt.
            if (isDark)
            {
                var dimGray = System.Drawing.Color.FromArgb(200, 200, 200);
                searchMeasurements.Properties.Appearance.ForeColor = System.Drawing.Color.White;
                searchMeasurements.Properties.Appearance.Options.UseForeColor = true;
                searchMeasurements.Properties.NullValuePromptShowForEmptyValue = true;
                searchMeasurements.Properties.NullValuePromptForeColor = dimGray;
            }
            else
            {
                searchMeasurements.Properties.Appearance.Options.UseForeColor = false;
                searchMeasurements.Properties.NullValuePromptForeColor = System.Drawing.SystemColors.GrayText;
            }

            if (isDark)
            {
                // Tab headers get fixed light colors in dark skins, with a dimmer shade for
                // disabled pages; light skins drop the overrides.
                tabControlMain.AppearancePage.Header.ForeColor = System.Drawing.Color.FromArgb(200, 200, 200);
                tabControlMain.AppearancePage.Header.Options.UseForeColor = true;
                tabControlMain.AppearancePage.HeaderActive.ForeColor = System.Drawing.Color.White;
                tabControlMain.AppearancePage.HeaderActive.Options.UseForeColor = true;
                tabControlMain.AppearancePage.HeaderDisabled.ForeColor = System.Drawing.Color.FromArgb(160, 160, 160);
                tabControlMain.AppearancePage.HeaderDisabled.Options.UseForeColor = true;
            }
            else
            {
                tabControlMain.AppearancePage.Header.Options.UseForeColor = false;
                tabControlMain.AppearancePage.HeaderActive.Options.UseForeColor = false;
                tabControlMain.AppearancePage.HeaderDisabled.Options.UseForeColor = false;
            }
        }

        private static bool IsCurrentSkinDark()
        {
            var svgPaletteName = DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSvgPaletteName ?? "";
            var skinName = DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSkinName ?? "";
            // Skin and palette names are checked together and case-insensitively. For example, a
            // palette named "Night Sky" matches "Night" and counts as dark.
            var combined = skinName + " " + svgPaletteName;
            return combined.Contains("Dark", StringComparison.OrdinalIgnoreCase) ||
                   combined.Contains("Midnight", StringComparison.OrdinalIgnoreCase) ||
                   combined.Contains("Night", StringComparison.OrdinalIgnoreCase);
        }

        internal static void ApplyLabelColorsRecursive(System.Windows.Forms.Control parent, bool isDark)
        {
            foreach (System.Windows.Forms.Control ctrl in parent.Controls)
            {
                // A panel named panelProcessing is skipped together with all its children, since
                // continue also skips the recursion below.
                if (ctrl is PanelControl panel && panel.Name == "panelProcessing")
                    continue;

                if (ctrl is LabelControl label)
                {
                    // Labels with their own background keep their colors, so badge-like labels
                    // stay readable.
                    if (!label.Appearance.Options.UseBackColor)
                    {
                        if (isDark)
                        {
                            // Small text gets a dimmer color: 8-point captions get the light gray,
                            // and 9.75-point labels get white.
                            var fontSize = label.Appearance.Options.UseFont
                                ? label.Appearance.Font.Size
                                : label.Font.Size;
                            label.Appearance.ForeColor = fontSize < 9
                                ? System.Drawing.Color.FromArgb(200, 200, 200)
                                : System.Drawing.Color.White;
                            label.Appearance.Options.UseForeColor = true;
                        }
                        else
                        {
                            label.Appearance.Options.UseForeColor = false;
                        }
                    }
                }
                else if (ctrl is SimpleButton btn)
                {
                    // Buttons styled for viewer mode are left untouched, and so are their
                    // children.
                    if (Views.Common.ViewerModeStyle.IsStyled(btn))
                        continue;
                    if (isDark)
                    {
                        btn.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(160, 160, 160);
                        btn.AppearanceDisabled.Options.UseForeColor = true;
                    }
                    else
                    {
                        btn.AppearanceDisabled.Options.UseForeColor = false;
                    }
                }
                else if (ctrl is CheckButton checkBtn)
                {
                    if (Views.Common.ViewerModeStyle.IsStyled(checkBtn))
                        continue;
                    if (isDark)
                    {
                        checkBtn.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(160, 160, 160);
                        checkBtn.AppearanceDisabled.Options.UseForeColor = true;
                    }
                    else
                    {
                        checkBtn.AppearanceDisabled.Options.UseForeColor = false;
                    }
                }
                else if (ctrl is System.Windows.Forms.Label winLabel)
                {
                    // Plain WinForms labels have no Use flags, so their ForeColor is set directly
                    // in both modes.
                    winLabel.ForeColor = isDark
                        ? System.Drawing.Color.White
                        : System.Drawing.SystemColors.ControlText;
                }

                // Recursion reaches labels inside panels, split containers, layout controls and
                // tab pages.
                if (ctrl.HasChildren)
                {
                    ApplyLabelColorsRecursive(ctrl, isDark);
                }
            }
        }

        private void ApplyViewerModeRestrictions()
        {
            // Runs only when a license provider exists and reports viewer mode.
            if (_licenseProvider?.IsViewerMode != true)
                return;

            listBoxMeasurements.AllowDeleteAction = false;
            Views.Common.ViewerModeStyle.ApplyDisabledStyle(btnAddNewMeasurement, "");
            // The data binding is removed first; otherwise the HasSelectedMeasurement binding
            // would enable the toggle again whenever that property changes.
            toggleCalibration.DataBindings.Clear();
            toggleCalibration.Enabled = false;

            var text = AppTranslation.Txt(CLASS_NAME, "TxtViewerMode", "Viewer Mode");
            _viewerModeBadge = new DevExpress.XtraEditors.SimpleButton
            {
                Margin = new System.Windows.Forms.Padding(0),
                Padding = new System.Windows.Forms.Padding(0),
                Text = text,
                Enabled = false,
                TabStop = false,
                AllowFocus = false,
            };
            // The badge is a disabled button so it matches the viewer-mode disabled style and
            // cannot take focus or clicks.
            _viewerModeBadge.SetTextRanorex(text, CLASS_NAME, "TxtViewerMode", AppTranslationTopic.Txt);
            _viewerModeBadge.Tag = "ViewerModeStyled";
            var textSize = System.Windows.Forms.TextRenderer.MeasureText(text, Views.Common.ViewerModeStyle.Font);
            // Sized to the measured text plus 20 pixels of width, with a fixed height of 32.
            _viewerModeBadge.Size = new System.Drawing.Size(textSize.Width + 20, 32);

            panelStatusCards.Controls.Add(_viewerModeBadge);
            // Brought to the front so it is drawn over the status card flow panel, which fills the
            // same area.
            _viewerModeBadge.BringToFront();
            PositionViewerModeBadge();

            // Removing before adding keeps exactly one Resize handler if this method runs again.
            panelStatusCards.Resize -= PanelStatusCards_Resize;
            panelStatusCards.Resize += PanelStatusCards_Resize;

            ApplyViewerModeVisualStyle();

            _logger?.LogInformation("Application started in Viewer Mode");
        }

        private void PanelStatusCards_Resize(object sender, EventArgs e)
        {
            PositionViewerModeBadge();
        }

        private void PositionViewerModeBadge()
        {
            if (_viewerModeBadge == null)
                return;

            // Right-aligned with an 8-pixel margin and centered vertically. In a 1400 by 50 panel,
            // a 100 by 32 badge lands at x=1292, y=9; the Max call keeps y at zero or above when
            // the panel is shorter than the badge.
            _viewerModeBadge.Location = new System.Drawing.Point(
                panelStatusCards.ClientSize.Width - _viewerModeBadge.Width - 8,
                System.Math.Max(0, (panelStatusCards.ClientSize.Height - _viewerModeBadge.Height) / 2));
        }

        /// <summary>
        /// Also called from the skin handler, so the disabled look survives every skin change.
        /// </summary>
        private void ApplyViewerModeVisualStyle()
        {
            if (_licenseProvider?.IsViewerMode != true)
                return;
            Views.Common.ViewerModeStyle.ApplyDisabledStyle(btnAddNewMeasurement, "");
            if (_viewerModeBadge != null)
                Views.Common.ViewerModeStyle.ApplyDisabledStyle(_viewerModeBadge, "");
        }
    }
}

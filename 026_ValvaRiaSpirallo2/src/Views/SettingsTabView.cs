/*
 * Builds a scrollable settings page with three cards and keeps it in sync with a
 * SettingsTabViewModel obtained through the DevExpress MVVM context: camera and recording options,
 * visualization and color-scheme editing, and an exclude-area template drawn on a dial. Most Bind*
 * methods first push the current setting into a control and then subscribe a handler that writes
 * user changes back and saves them. The shared _isReloading flag mutes those handlers while
 * ReloadFromModel pushes model values back in after a reset or a measurement load. When the camera
 * card's height changes or the color map collapses, ReflowSettingsCards restacks the visible cards
 * under the header and sizes the scroll area. A NetworkChange listener debounces address changes,
 * rebuilds the interface list, and is removed in Dispose.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Drawing.Drawing2D;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using ValvaRia.Interfaces;
using ValvaRia.Spirallo2.Controls;
using ValvaRia.Spirallo2.Features;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers;
using ValvaRia.Spirallo2.ViewModels;
using ValvaRia.UIExtensions;

namespace ValvaRia.Spirallo2.Views;

/// <summary>
/// The designer fields and InitializeComponent sit at the end of the class. Behaviour is wired only
/// by the constructor that takes the translation and license services.
/// </summary>
public class SettingsTabView : XtraUserControl
{
    /// <summary>
    /// Fixed key passed to every translation lookup and SetTextRanorex call, so texts are looked up
    /// under this string rather than the runtime type name.
    /// </summary>
    private const string CLASS_NAME = "ValvaRia.Spirallo2.Views.SettingsTabView";

    /// <summary>
    /// Optional: every log call uses ?., so with no logger, logging is skipped.
    /// </summary>
    private readonly ILogger<SettingsTabView>? _logger;
    private readonly ITranslation _translation;
    /// <summary>
    /// Set by InitializeBindings from the MVVM context. It stays null under the parameterless
    /// constructor, in design mode, or when the context yields nothing, which is why most public
    /// and helper methods check it first.
    /// </summary>
    private SettingsTabViewModel? _viewModel;
    /// <summary>
    /// True while code rather than the user writes model values into controls. Every persisting
    /// change handler returns early while it is set, so a reload neither saves half-applied state
    /// nor echoes values back into the model.
    /// </summary>
    private bool _isReloading;

    // Network interface change detection
    private System.Net.NetworkInformation.NetworkAddressChangedEventHandler? _networkAddressChangedHandler;
    /// <summary>
    /// Replaced on each network address change, so only the latest change survives the 500 ms
    /// delay; earlier pending refreshes are cancelled through their token.
    /// </summary>
    private System.Threading.CancellationTokenSource? _networkChangeCts;
    /// <summary>
    /// Result of the last detection. Null or empty is shown as the no-signal text when Auto is
    /// selected.
    /// </summary>
    private string? _lastDetectedInterface;
    /// <summary>
    /// Stays false until the first detection finishes, so the hint keeps its default text instead
    /// of reporting "no interface" before detection has run.
    /// </summary>
    private bool _detectionCompleted;
    /// <summary>
    /// Consulted in the constructor to decide whether viewer mode hides cards.
    /// </summary>
    private readonly IValvaRiaLicenseProvider _licenseProvider;
    /// <summary>
    /// Shared sentinel objects appended to the scheme combo. The selection handler recognises them
    /// by type, and their ToString supplies the item text.
    /// </summary>
    private static readonly AddNewSchemeAction _addNewSchemeAction = new();
    private static readonly ManageSchemesAction _manageSchemesAction = new();

    /// <summary>
    /// English defaults, replaced by InitializeTranslations when a translation service exists. They
    /// are fields because they are reused later, whenever hint labels and option lists are rebuilt.
    /// </summary>
    private string _collapseText = "Click to collapse";
    private string _expandText = "Click to expand";
    private string _autoNetworkInterfaceOptionText = "Auto (detect automatically)";
    private string _networkInterfaceHintDefaultText = "Select 'Auto' to automatically detect the interface, or choose a specific interface";
    /// <summary>
    /// {0} receives the detected interface name in UpdateNetworkInterfaceHintLabel.
    /// </summary>
    private string _detectedStatusFormat = "Detected: {0}";
    private string _noSignalStatusText = "No interface detected";
    private string _unavailableText = "(unavailable)";
    /// <summary>
    /// {0} receives the stored Value of the unavailable option.
    /// </summary>
    private string _unavailableHintFormat = "Interface {0} was not found and will be replaced by Auto on recording";

    /// <summary>
    /// Drag state for the exclude-area dial. Angles are whole degrees clockwise from the top, in
    /// 0..359, and -1 means no point has been picked yet.
    /// </summary>
    private bool _isTemplateDragging;
    private int _templateStartAngle = -1;
    private int _templateEndAngle = -1;
    /// <summary>
    /// Sum of signed per-move steps. Its sign gives the drag direction, and it can reach ±360 over
    /// a full turn, which the two endpoint angles alone cannot express.
    /// </summary>
    private int _templateAccumulatedSweep;
    private int _templateLastDragAngle = -1;
    /// <summary>
    /// Dial geometry recorded by the last paint and reused by CalculateTemplateAngleFromPoint, so
    /// hit angles match what was drawn. The radius stays 0 until the first paint.
    /// </summary>
    private int _templateCircleRadius;
    private int _templateCircleCenterX;
    private int _templateCircleCenterY;

    /// <summary>
    /// Set while the scheme combo is being moved off a sentinel item, so the SelectedIndexChanged
    /// raised by that reset is ignored.
    /// </summary>
    private bool _handlingSpecialSchemeItem;

    /// <summary>
    /// Builds only the designer controls: no translations, view model or handlers are set up, so
    /// GetViewModel and LoadSettingsForMeasurement return null.
    /// </summary>
    public SettingsTabView()
    {
        InitializeComponent();
    }

    public SettingsTabView(ITranslation translation, IValvaRiaLicenseProvider licenseProvider, ILogger<SettingsTabView>? logger = null)
    {
        // Both services are required and checked up front.
        _translation = translation ?? throw new ArgumentNullException(nameof(translation));
        _licenseProvider = licenseProvider ?? throw new ArgumentNullException(nameof(licenseProvider));
        _logger = logger;
        InitializeComponent();
        // Translations must be applied before InitializeBindings. The camera card layout there
        // measures the translated label texts, and the network option list uses the translated
        // Auto text.
        InitializeTranslations();

        // In design mode no view model is resolved, so none of the bindings, template hooks or
        // viewer restrictions run.
        if (!settingsMvvmContext.IsDesignMode)
        {
            // Resolves the view model from the application's service provider and stores it in the
            // MVVM context, from which InitializeBindings reads it back.
            settingsMvvmContext.SetViewModel(typeof(SettingsTabViewModel), Program.ServiceProvider.GetRequiredService<SettingsTabViewModel>());
            InitializeBindings();
            InitializeExcludeAreaTemplateBindings();
            // Runs last so it hides cards after the initial layout. ApplyCameraToggleColumnLayout
            // then skips the hidden camera card on later resizes.
            ApplyViewerModeRestrictions();
        }
    }

    /// <summary>
    /// Pushes translated texts into labels, toggles and buttons, with the English literal as the
    /// fallback for each key. Controls set through SetRanorex/SetTextRanorex also receive
    /// CLASS_NAME and the key; the rest only get Text.
    /// </summary>
    private void InitializeTranslations()
    {
        // With no translation service, the designer texts and the English field defaults stay in
        // place.
        if (_translation is null) return;

        // Apply Ranorex-enabled translations to buttons
        btnResetDefaults.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtResetToDefaults", "Reset to Defaults"), CLASS_NAME, "TxtResetToDefaults");
        labelVisualizationTitle.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtVisualizationSettings", "Visualization Settings"), CLASS_NAME, "TxtVisualizationSettings");
        labelColorMapTitle.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtColorMapEditor", "Color Map Editor"), CLASS_NAME, "TxtColorMapEditor");
        labelColorScheme.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtColorScheme", "Color scheme"), CLASS_NAME, "TxtColorScheme");
        comboColorScheme.SetRanorex(_translation.Txt(CLASS_NAME, "TxtColorScheme", "Color scheme"), CLASS_NAME, "TxtColorScheme");
        labelGridOpacity.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtGridOpacity", "Grid Opacity"), CLASS_NAME, "TxtGridOpacity");
        labelLineThickness.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtLineThickness", "Line Thickness"), CLASS_NAME, "TxtLineThickness");
        toggleDarkMode.SetRanorex(_translation.Txt(CLASS_NAME, "TxtDarkMode", "Dark Mode"), CLASS_NAME, "TxtDarkMode");
        labelCameraTitle.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtCameraSettings", "Camera Settings"), CLASS_NAME, "TxtCameraSettings");
        labelCameraModel.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtCameraModel", "Camera Model"), CLASS_NAME, "TxtCameraModel");
        comboCameraModel.SetRanorex(_translation.Txt(CLASS_NAME, "TxtCameraModel", "Camera Model"), CLASS_NAME, "TxtCameraModel");
        toggleCalibration.SetRanorex(_translation.Txt(CLASS_NAME, "TxtEnableCameraCalibration", "Enable Camera Calibration"), CLASS_NAME, "TxtEnableCameraCalibration");
        btnClose.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtClose", "Close"), CLASS_NAME, "TxtClose");
        toggleMqttAutoTrigger.SetRanorex(_translation.Txt(CLASS_NAME, "TxtEnableMqttAutoTrigger", "Enable MQTT Auto-Trigger"), CLASS_NAME, "TxtEnableMqttAutoTrigger");
        toggleAutoProcessAfterRecording.SetRanorex(_translation.Txt(CLASS_NAME, "TxtAutoProcessAfterRecording", "Auto Process After Recording"), CLASS_NAME, "TxtAutoProcessAfterRecording");
        toggleHdmiEthernetSwitch.SetRanorex(_translation.Txt(CLASS_NAME, "TxtEthernetHdmiSwitch", "Video recording source"), CLASS_NAME, "TxtEthernetHdmiSwitch");

        // Regular translations for non-Ranorex labels
        labelSettingsTitle.Text = _translation.Txt(CLASS_NAME, "TxtSettingsTitle", "Settings");
        labelEnableCalibration.Text = _translation.Txt(CLASS_NAME, "TxtEnableCalibration", "Enable Camera Calibration");
        labelEnableCalibrationHint.Text = _translation.Txt(CLASS_NAME, "TxtEnableCalibrationHint", "Apply calibration parameters to measurements");
        labelCameraModelHint.Text = _translation.Txt(CLASS_NAME, "TxtCameraModelHint", "Select the camera model used for measurements");
        labelNetworkInterface.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtNetworkInterface", "Network Interface"), CLASS_NAME, "TxtNetworkInterface");
        comboNetworkInterface.SetRanorex(_translation.Txt(CLASS_NAME, "TxtNetworkInterface", "Network Interface"), CLASS_NAME, "TxtNetworkInterface");
        // Stored rather than applied: the Auto option is created later by
        // RefreshNetworkInterfaceItems, so this text must be set before BindNetworkInterface runs.
        _autoNetworkInterfaceOptionText = _translation.Txt(CLASS_NAME, "TxtNetworkInterfaceAutoOption", "Auto (detect automatically)");
        _networkInterfaceHintDefaultText = _translation.Txt(CLASS_NAME, "TxtNetworkInterfaceHint", "Select 'Auto' to automatically detect the interface, or choose a specific interface");
        _detectedStatusFormat = _translation.Txt(CLASS_NAME, "TxtDetectedInterfaceStatus", "Detected: {0}");
        _noSignalStatusText = _translation.Txt(CLASS_NAME, "TxtNoInterfaceDetected", "No interface detected");
        _unavailableText = _translation.Txt(CLASS_NAME, "TxtInterfaceUnavailable", "(unavailable)");
        _unavailableHintFormat = _translation.Txt(CLASS_NAME, "TxtInterfaceUnavailableHint", "Interface {0} was not found and will be replaced by Auto on recording");
        // The hint starts with the default text; UpdateNetworkInterfaceHintLabel replaces it once
        // detection finishes.
        labelNetworkInterfaceHint.Text = _networkInterfaceHintDefaultText;
        labelEnableMqttAutoTrigger.Text = _translation.Txt(CLASS_NAME, "TxtEnableMqttAutoTrigger", "Enable MQTT Auto-Trigger");
        labelAutoProcessAfterRecording.Text = _translation.Txt(CLASS_NAME, "TxtAutoProcessAfterRecording", "Auto Process After Recording");
        labelAutoProcessAfterRecordingHint.Text = _translation.Txt(CLASS_NAME, "TxtAutoProcessAfterRecordingHint", "If enabled, processing starts automatically when recording stops.\nIf disabled, the measurement is marked and can be processed manually later.");
        labelHdmiEthernetSwitch.Text = _translation.Txt(CLASS_NAME, "TxtEthernetHdmiSwitch", "Video recording source");
        labelHdmiEthernetHint.Text = _translation.Txt(CLASS_NAME, "TxtEthernetHdmiHint", "HDMI provides limited functionality compared to Ethernet connection");
        labelMqttAutoTriggerHint.Text = _translation.Txt(CLASS_NAME, "TxtMqttAutoTriggerHint", "Auto start/pause/stop from device signals");
        labelDarkMode.Text = _translation.Txt(CLASS_NAME, "TxtDarkModeLabel", "Dark Mode");
        labelDarkModeHint.Text = _translation.Txt(CLASS_NAME, "TxtDarkModeHint", "Enables dark theme for the entire Spiral Laser UI");

        // Every toggle's On/Off text comes from the same two keys, except the video source toggle
        // below.
        toggleDarkMode.Properties.OffText = _translation.Txt(CLASS_NAME, "TxtOff", "Off");
        toggleDarkMode.Properties.OnText = _translation.Txt(CLASS_NAME, "TxtOn", "On");
        toggleCalibration.Properties.OffText = _translation.Txt(CLASS_NAME, "TxtOff", "Off");
        toggleCalibration.Properties.OnText = _translation.Txt(CLASS_NAME, "TxtOn", "On");
        toggleMqttAutoTrigger.Properties.OffText = _translation.Txt(CLASS_NAME, "TxtOff", "Off");
        toggleMqttAutoTrigger.Properties.OnText = _translation.Txt(CLASS_NAME, "TxtOn", "On");
        toggleAutoProcessAfterRecording.Properties.OffText = _translation.Txt(CLASS_NAME, "TxtOff", "Off");
        toggleAutoProcessAfterRecording.Properties.OnText = _translation.Txt(CLASS_NAME, "TxtOn", "On");
        // Off means Ethernet and On means HDMI, matching BindHdmiEthernetConnection's mapping of
        // IsOn to VideoRecordingType.Hdmi.
        toggleHdmiEthernetSwitch.Properties.OffText = _translation.Txt(CLASS_NAME, "TxtEthernet", "Ethernet");
        toggleHdmiEthernetSwitch.Properties.OnText = _translation.Txt(CLASS_NAME, "TxtHdmi", "Hdmi");
        btnSaveScheme.ToolTip = _translation.Tip(CLASS_NAME, "TipSaveScheme", "Save current gradient as a named scheme");
        btnDeleteScheme.ToolTip = _translation.Tip(CLASS_NAME, "TipDeleteScheme", "Delete selected scheme");
        // Used by UpdateColorMapToggleText whenever the color map section changes state.
        _collapseText = _translation.Txt(CLASS_NAME, "TxtClickToCollapse", "Click to collapse");
        _expandText = _translation.Txt(CLASS_NAME, "TxtClickToExpand", "Click to expand");
        // The color map editor translates its own texts from the same service.
        gradientEditor.InitializeTranslations(_translation);

        // Exclude area template translations
        labelExcludeAreaTemplateTitle.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtExcludeAreaTemplateTitle", "Exclude Area Template"), CLASS_NAME, "TxtExcludeAreaTemplateTitle");
        labelExcludeAreaTemplateHint.Text = _translation.Txt(CLASS_NAME, "TxtExcludeAreaTemplateHint", "Draw an angle range to exclude from every new measurement. The selected area will be pre-applied when a new measurement is created.");
        btnResetExcludeAreaTemplate.SetTextRanorex(_translation.Txt(CLASS_NAME, "TxtResetExcludeAreaTemplate", "Reset"), CLASS_NAME, "TxtResetExcludeAreaTemplate");
    }

    /// <summary>
    /// Evaluated on each use, so it follows the current translation, with an English fallback when
    /// no service was given. When no camera models exist, this string is both the only combo item
    /// and its edit value.
    /// </summary>
    private string NoCamerasFoundText => _translation?.Txt(CLASS_NAME, "TxtNoCamerasFound", "No cameras found") ?? "No cameras found";

    /// <summary>
    /// Raised by the Close button; the view itself does not close or hide anything.
    /// </summary>
    public event EventHandler? CloseRequested;

    /// <summary>
    /// Forwards the latest scan statistics to the view model and the radius values to the color map
    /// editor. A null stats value clears all three editor values.
    /// </summary>
    public void UpdateScanStats(LaserScan.Reporting.Engine.Contracts.IReportScanStats? stats)
    {
        // The view model gets stats only once bindings exist, but the editor is updated either
        // way.
        if (_viewModel is not null) _viewModel.CurrentScanStats = stats;
        gradientEditor.AvgMM = stats?.AvgRadiusMM;
        gradientEditor.MinRadiusMM = stats?.MinRadiusMM;
        gradientEditor.MaxRadiusMM = stats?.MaxRadiusMM;
    }

    /// <summary>
    /// Returns null when there is no view model, otherwise the view model's result. The UI is
    /// reloaded regardless of that result, so the controls show whatever settings the view model
    /// now holds.
    /// </summary>
    public bool? LoadSettingsForMeasurement(Models.Measurement measurement)
    {
        if (_viewModel is null) return null;
        var result = _viewModel.LoadSettingsForMeasurement(measurement);
        ReloadFromModel(); // Reload UI to reflect new settings
        return result;
    }

    /// <summary>
    /// Returns the underlying <see cref="SettingsTabViewModel"/>, or <c>null</c> if the
    /// view has not yet finished initialising.
    /// </summary>
    public SettingsTabViewModel? GetViewModel() => _viewModel;

    // ---- Data binding ------------------------------------------------

    private void InitializeBindings()
    {
        // Reads back the view model stored in the constructor. Every Bind* method dereferences it
        // with !, so none of them may run when this is null.
        _viewModel = settingsMvvmContext.GetViewModel<SettingsTabViewModel>();

        if (_viewModel is null)
        {
            _logger?.LogError("Failed to get SettingsTabViewModel from MVVMContext");
            return;
        }

        // Each Bind* call sets its control from settings before attaching its handler, so these
        // initial assignments trigger no saves.
        BindCameraModel();
        BindCalibration();
        BindNetworkInterface();
        BindMqttAutoTrigger();
        BindAutoProcessAfterRecording();
        BindHdmiEthernetConnection();
        BindDarkModeToggle();
        BindColorMap();
        BindColorScheme();
        BindDisplayOptions();
        BindActions();
        // Layout must follow the bindings. The camera card is laid out with the final texts.
        // StoreOriginalPositions records each visualization child's designer Top before any
        // collapse offset. RelayoutVisualizationCard then applies the saved expanded state.
        ApplyCameraToggleColumnLayout();
        StoreOriginalPositions();
        RelayoutVisualizationCard(_viewModel.Settings.ColorMapExpanded);
    }

    /// <summary>
    /// Re-runs the camera card layout on every size change of the view; the layout measures current
    /// sizes instead of caching them.
    /// </summary>
    protected override void OnSizeChanged(EventArgs e)
    {
        base.OnSizeChanged(e);
        ApplyCameraToggleColumnLayout();
    }

    /// <summary>
    /// Lays out the right-hand column of the camera card: four title/hint/toggle sections stacked
    /// top to bottom, with all toggles sharing one width and right edge. The text column starts to
    /// the right of the widest left-hand control. The card height is then fitted to the last
    /// section. The null check covers size changes raised before InitializeComponent has created
    /// the card.
    /// </summary>
    private void ApplyCameraToggleColumnLayout()
    {
        if (panelCameraCard is null)
        {
            return;
        }

        // Card was hidden by ApplyViewerModeRestrictions - skip relayout against the stale
        // Height and let the card stay hidden until ApplyViewerModeRestrictions restores it.
        if (!panelCameraCard.Visible)
        {
            return;
        }

        // Pixel constants: sections start 62 px into the card, titles and hints are 4 px apart,
        // sections 18 px apart, and the toggles end 20 px inside the card's right padding.
        const int FirstSectionTop = 62;
        const int ComboToInfoColumnGap = 36;
        const int SectionHorizontalGap = 24;
        const int MinimumInfoColumnWidth = 120;
        const int TitleToHintGap = 4;
        const int SectionGap = 18;
        const int ToggleRightSpacing = 20;

        // Starts from the leftmost designer position of the four section titles; in the designer
        // all sit at x=380.
        var infoColumnLeft = new[] { labelEnableCalibration.Left, labelAutoProcessAfterRecording.Left, labelEnableMqttAutoTrigger.Left, labelHdmiEthernetSwitch.Left }.Min();
        // Right bound of the widest dropdown (Camera Model / Network Interface) so the toggle
        // column is pushed past the combo rather than overlapping it.
        var comboBoxRightBound = new[] { comboCameraModel.Right, comboNetworkInterface.Right, labelCameraModelHint.Right, labelNetworkInterfaceHint.Right }.Max();
        // With designer values the combos and left hints end at x=320, so the column may not start
        // before 320+36=356. Since the titles sit at 380, infoColumnLeft_1 stays 380; a wider
        // combo or hint pushes it right.
        var minInfoColumnLeftFromCbx = comboBoxRightBound + ComboToInfoColumnGap;
        var infoColumnLeft_1 = Math.Max(infoColumnLeft, minInfoColumnLeftFromCbx);
        var toggles = new[] { toggleCalibration, toggleAutoProcessAfterRecording, toggleMqttAutoTrigger, toggleHdmiEthernetSwitch };
        // For the 772 px designer card this is about 772-20-20=732, less whatever the border takes
        // from ClientSize.
        var toggleRight = panelCameraCard.ClientSize.Width - panelCameraCard.Padding.Right - ToggleRightSpacing;
        // Uses the larger of each toggle's current width and its best size, so longer translated
        // On/Off texts are not clipped. The designer widths are 79 and 120, so the column is at
        // least 120 wide.
        var toggleColumnWidth = toggles.Max(t => Math.Max(t.Width, t.CalcBestSize().Width));
        var toggleLeft = toggleRight - toggleColumnWidth;

        // All four toggles get the same width and left edge, so they form one aligned column.
        foreach (var toggle in toggles)
        {
            toggle.Width = toggleColumnWidth;
            toggle.Left = toggleLeft;
        }

        // Each section starts at the previous section's bottom plus SectionGap. Its text width is
        // the space before the toggle minus 24 px, but never below 120. For example, toggle left
        // 612 and column left 380 give 612-380-24=208 px.
        var calibrationBottom = LayoutToggleSection(labelEnableCalibration, labelEnableCalibrationHint, toggleCalibration, infoColumnLeft_1, FirstSectionTop, Math.Max(MinimumInfoColumnWidth, toggleCalibration.Left - infoColumnLeft_1 - SectionHorizontalGap), TitleToHintGap);
        var autoProcessBottom = LayoutToggleSection(labelAutoProcessAfterRecording, labelAutoProcessAfterRecordingHint, toggleAutoProcessAfterRecording, infoColumnLeft_1, calibrationBottom + SectionGap, Math.Max(MinimumInfoColumnWidth, toggleAutoProcessAfterRecording.Left - infoColumnLeft_1 - SectionHorizontalGap), TitleToHintGap);
        var mqttBottom = LayoutToggleSection(labelEnableMqttAutoTrigger, labelMqttAutoTriggerHint, toggleMqttAutoTrigger, infoColumnLeft_1, autoProcessBottom + SectionGap, Math.Max(MinimumInfoColumnWidth, toggleMqttAutoTrigger.Left - infoColumnLeft_1 - SectionHorizontalGap), TitleToHintGap);
        var cardContentBottom = LayoutToggleSection(labelHdmiEthernetSwitch, labelHdmiEthernetHint, toggleHdmiEthernetSwitch, infoColumnLeft_1, mqttBottom + SectionGap, Math.Max(MinimumInfoColumnWidth, toggleHdmiEthernetSwitch.Left - infoColumnLeft_1 - SectionHorizontalGap), TitleToHintGap);
        // Card height = bottom of the last section + bottom padding (16 in the designer) + 10 px.
        var cardHeight = cardContentBottom + panelCameraCard.Padding.Bottom + 10;

        // Reflowing only on a real change keeps repeated resize events from moving the other cards
        // needlessly.
        if (panelCameraCard.Height != cardHeight)
        {
            panelCameraCard.Height = cardHeight;
            ReflowSettingsCards();
        }
    }

    /// <summary>
    /// Places a title at (x, y) with its hint below, both wrapped to width, and vertically centres
    /// the toggle against the title; the toggle keeps the Left the caller set. Returns the lower of
    /// the hint and toggle bottoms, so the next section starts below whichever is taller.
    /// </summary>
    private static int LayoutToggleSection(LabelControl title, LabelControl hint, ToggleSwitch toggle, int x, int y, int width, int titleToHintGap)
    {
        // Vertical auto-size lets the label wrap at a fixed width; the explicit Size below then
        // uses the measured height.
        title.AutoSizeMode = LabelAutoSizeMode.Vertical;
        var titleHeight = MeasureLabelHeight(title, width);
        title.Location = new Point(x, y);
        title.Size = new Size(width, titleHeight);

        var toggleY = y + Math.Max(0, (titleHeight - toggle.Height) / 2);
        toggle.Location = new Point(toggle.Left, toggleY);

        hint.AutoSizeMode = LabelAutoSizeMode.Vertical;
        var hintY = title.Bottom + titleToHintGap;
        var hintHeight = MeasureLabelHeight(hint, width);
        hint.Location = new Point(x, hintY);
        hint.Size = new Size(width, hintHeight);

        return Math.Max(hint.Bottom, toggle.Bottom);
    }

    /// <summary>
    /// Measures wrapped text height at the given width with TextRenderer. It uses the appearance
    /// font when UseFont is set, since that is the font the label draws with. The result is at
    /// least font height + 2, so an empty text still reserves one row.
    /// </summary>
    private static int MeasureLabelHeight(LabelControl label, int width)
    {
        var font = label.Appearance.Options.UseFont ? label.Appearance.Font : label.Font;
        var measuredHeight = TextRenderer.MeasureText(label.Text ?? string.Empty, font, new Size(width, int.MaxValue), TextFormatFlags.WordBreak | TextFormatFlags.NoPadding).Height;
        return Math.Max(measuredHeight, font.Height + 2);
    }

    /// <summary>
    /// Saves each visualization child's current Top in its Tag, so RelayoutVisualizationCard
    /// computes positions from fixed values and the collapse offset never accumulates. It must run
    /// once, while the controls still have their expanded designer positions, and it claims Tag on
    /// those controls.
    /// </summary>
    private void StoreOriginalPositions()
    {
        foreach (Control ctrl in panelVisualizationCard.Controls)
        {
            ctrl.Tag = ctrl.Top;
        }
    }

    /// <summary>
    /// Height given to the color map body in InitializeComponent. CollapseOffset is how far
    /// controls below the body move up when it is hidden; for example, the grid opacity label moves
    /// from 487 to 238.
    /// </summary>
    private const int ColorMapBodyHeight = 309;
    private const int CollapseOffset = 249;

    /// <summary>
    /// Fills the camera combo from the available models and keeps it two-way synced with
    /// settings.CameraModel, persisting user picks with SaveSettings.
    /// </summary>
    private void BindCameraModel()
    {
        var settings = _viewModel!.Settings;

        RefreshCameraModelItems(settings.CameraModel);
        // When the combo is disabled, the placeholder is shown and the stored model is left
        // untouched.
        comboCameraModel.EditValue = comboCameraModel.Enabled ? settings.CameraModel : NoCamerasFoundText;

        comboCameraModel.SelectedIndexChanged += (_, _) =>
        {
            // Disabled means only the placeholder is listed; selecting it must not overwrite the
            // stored model. Only string values are persisted.
            if (_isReloading || !comboCameraModel.Enabled) return;
            if (comboCameraModel.EditValue is string v)
            {
                settings.CameraModel = v;
                _viewModel.SaveSettings();
            }
        };

        settings.PropertyChanged += (_, e) =>
        {
            // Reflects CameraModel changes made elsewhere on the settings object. Skipped during
            // reload because ReloadControlsFromModel sets the combo itself.
            if (e.PropertyName == nameof(SpiralloSettings.CameraModel) && !_isReloading && comboCameraModel.Enabled)
                comboCameraModel.EditValue = settings.CameraModel;
        };
    }

    /// <summary>
    /// Toggle pattern shared with the MQTT, auto-process and video source toggles: set the initial
    /// state from settings, then on each user toggle write the flag and call SaveAppSettings,
    /// except during reload.
    /// </summary>
    private void BindCalibration()
    {
        var settings = _viewModel!.Settings;

        toggleCalibration.IsOn = settings.EnableCameraCalibration;
        toggleCalibration.Toggled += (_, _) =>
        {
            if (_isReloading) return;
            settings.EnableCameraCalibration = toggleCalibration.IsOn;
            _viewModel.SaveAppSettings();
        };
    }

    /// <summary>
    /// Builds the interface list and selects the stored value. It then handles user picks, external
    /// MulticastInterface changes and OS network changes, and starts the first detection without
    /// awaiting it.
    /// </summary>
    private void BindNetworkInterface()
    {
        var settings = _viewModel!.Settings;

        // Populate available interfaces
        RefreshNetworkInterfaceItems();
        // Must follow RefreshNetworkInterfaceItems, because it matches against the option objects
        // just added.
        SelectNetworkInterfaceOption(_viewModel.GetMulticastInterfaceValue());

        // Handle user selection change
        comboNetworkInterface.SelectedIndexChanged += (_, _) =>
        {
            // Skipped during reload and during the network listener's rebuild, both of which set
            // _isReloading while replacing items.
            if (_isReloading) return;

            // Selected item could be a NetworkInterfaceOption object or a plain string.
            if (comboNetworkInterface.EditValue is NetworkInterfaceOption option)
            {
                // Picking the unavailable option stores its original value again, so the missing
                // interface stays configured.
                _viewModel.SetMulticastInterface(option.Value);
            }
            else if (comboNetworkInterface.EditValue is string selected)
            {
                _viewModel.SetMulticastInterface(selected);
            }

            UpdateNetworkInterfaceHintLabel(); // Update colored hint based on current selection / detection
        };

        // Subscribe to settings changes
        settings.PropertyChanged += (_, e) =>
        {
            // Re-selects when the setting changes elsewhere; a value not in the list falls back to
            // the Auto option.
            if (e.PropertyName == nameof(SpiralloSettings.MulticastInterface) && !_isReloading)
                SelectNetworkInterfaceOption(_viewModel.GetMulticastInterfaceValue());
        };

        // Watch for network changes (cable plugged/unplugged)
        HookNetworkChangeListener();

        // Initial detection and hint update
        _ = RefreshDetectionStatusAsync();
    }

    /// <summary>
    /// Rebuilds the items as Auto first, then each available interface, then the stored interface
    /// when it is missing. For example, stored eth2 with only eth0 present gives [Auto, eth0, "eth2
    /// (unavailable)"], so the user still sees what is configured.
    /// </summary>
    private void RefreshNetworkInterfaceItems()
    {
        var availableInterfaces = _viewModel!.GetAvailableNetworkInterfaces();
        var currentSetting = _viewModel.GetMulticastInterfaceValue();

        // If the current setting is a specific interface that is no longer present, we'll display it as disabled
        var currentSettingUnavailable = currentSetting != "Auto" && !availableInterfaces.Contains(currentSetting);

        // Auto's stored value is the literal "Auto", the string SelectNetworkInterfaceOption and
        // UpdateNetworkInterfaceHintLabel compare against; only its display text is translated.
        var items = new List<NetworkInterfaceOption>
        {
            // Auto option
            new()
            {
                Value = "Auto",
                DisplayText = _autoNetworkInterfaceOptionText,
                IsAvailable = true
            }
        };

        // Add available interfaces
        items.AddRange(availableInterfaces.Select(i => new NetworkInterfaceOption
        {
            Value = i,
            DisplayText = i,
            IsAvailable = true
        }));

        // Add unavailable current setting as a disabled item if it's unavailable
        if (currentSettingUnavailable)
        {
            // Marked unavailable, so selecting it turns the hint orange with the missing-interface
            // text.
            items.Add(new NetworkInterfaceOption
            {
                Value = currentSetting,
                DisplayText = $"{currentSetting} {_unavailableText}",
                IsAvailable = false
            });
        }

        // Clearing can drop the current selection. Callers rebuild either before subscribing or
        // under _isReloading, and then reselect.
        comboNetworkInterface.Properties.Items.Clear();
        comboNetworkInterface.Properties.Items.AddRange(items.Cast<object>().ToArray());
    }

    /// <summary>
    /// Asks the view model for the detected interface, records it, marks detection complete and
    /// refreshes the hint. The continuation resumes on the UI context captured by await. A failure
    /// is logged and leaves the previous detection state unchanged.
    /// </summary>
    private async Task RefreshDetectionStatusAsync()
    {
        try
        {
            var detected = await _viewModel!.RefreshNetworkInterfaceStatusAsync();
            _lastDetectedInterface = detected;
            _detectionCompleted = true;
            UpdateNetworkInterfaceHintLabel();
        }
        catch (Exception ex)
        {
            _logger?.LogError(ex, "Failed to refresh multicast interface detection status");
        }
    }

    /// <summary>
    /// Chooses the hint in priority order. A selected unavailable option gives the orange
    /// missing-interface text. Auto after detection gives green with the detected name, or grey
    /// no-signal text. Anything else gives the default hint in the label's normal colour.
    /// </summary>
    private void UpdateNetworkInterfaceHintLabel()
    {
        // Show unavailable interface warning
        if (comboNetworkInterface.EditValue is NetworkInterfaceOption option && !option.IsAvailable)
        {
            // The colour takes effect only with UseForeColor set; the default branch clears the
            // flag so no status colour lingers.
            labelNetworkInterfaceHint.Appearance.ForeColor = GetStatusColor(StatusType.Unavailable);
            labelNetworkInterfaceHint.Appearance.Options.UseForeColor = true;
            labelNetworkInterfaceHint.Text = string.Format(_unavailableHintFormat, option.Value);
            return;
        }

        // Only show detection status if "Auto" is selected and detection has completed
        if (comboNetworkInterface.EditValue is NetworkInterfaceOption opt && opt.Value == "Auto" && _detectionCompleted)
        {
            // A null or empty detection result counts as nothing detected.
            if (!string.IsNullOrEmpty(_lastDetectedInterface))
            {
                labelNetworkInterfaceHint.Appearance.ForeColor = GetStatusColor(StatusType.Detected);
                labelNetworkInterfaceHint.Appearance.Options.UseForeColor = true;
                labelNetworkInterfaceHint.Text = string.Format(_detectedStatusFormat, _lastDetectedInterface);
            }
            else
            {
                // Auto selected but no interface detected
                labelNetworkInterfaceHint.Appearance.ForeColor = GetStatusColor(StatusType.NoSignal);
                labelNetworkInterfaceHint.Appearance.Options.UseForeColor = true;
                labelNetworkInterfaceHint.Text = _noSignalStatusText;
            }
        }
        else
        {
            // Reset to default hint when Auto is not selected or detection not completed
            labelNetworkInterfaceHint.Appearance.Options.UseForeColor = false;
            labelNetworkInterfaceHint.Text = _networkInterfaceHintDefaultText;
        }
    }

    /// <summary>
    /// Picks the option whose Value equals the string exactly (ordinal, case-sensitive), or else
    /// the Auto option. The raw string is used only when the list holds no option objects at all.
    /// </summary>
    private void SelectNetworkInterfaceOption(string value)
    {
        var items = comboNetworkInterface.Properties.Items.Cast<object>().OfType<NetworkInterfaceOption>().ToList();

        var options = items.FirstOrDefault(o => o.Value == value)
            ?? items.FirstOrDefault(o => o.Value == "Auto");

        if (options is not null)
        {
            comboNetworkInterface.EditValue = options;
        }
        else
        {
            // Fallback: set edit value to the raw string (will be matched during display)
            comboNetworkInterface.EditValue = value;
        }
    }

    /// <summary>
    /// Hint colours. Only the no-signal grey differs between dark and light mode, and DarkMode is
    /// read at call time, so a theme change shows at the next hint update.
    /// </summary>
    private Color GetStatusColor(StatusType status)
    {
        var isDarkMode = _viewModel?.Settings.DarkMode ?? false;

        return status switch
        {
            StatusType.Detected => Color.FromArgb(76, 175, 80),      // Green
            StatusType.Unavailable => Color.FromArgb(255, 152, 0),   // Orange/Amber
            StatusType.NoSignal => isDarkMode
                ? Color.FromArgb(158, 158, 158)                   // Dark Gray for dark mode
                : Color.FromArgb(108, 108, 108),                  // Gray for light mode
            _ => Color.Gray
        };
    }

    private enum StatusType
    {
        Detected,
        NoSignal,
        Unavailable
    }

    /// <summary>
    /// NetworkAddressChanged is raised off the UI thread, so the handler only cancels the previous
    /// pending refresh and queues the work to the UI thread with BeginInvoke. The queued work waits
    /// 500 ms, so a burst of address changes collapses into one refresh.
    /// </summary>
    private void HookNetworkChangeListener()
    {
        _networkAddressChangedHandler = (_, _) =>
        {
            // BeginInvoke needs a window handle, so changes arriving before the handle exists or
            // after disposal are dropped.
            if (IsDisposed || !IsHandleCreated) return;

            // Cancelling the previous source makes its pending Task.Delay throw, so only the
            // newest change proceeds.
            _networkChangeCts?.Cancel();
            _networkChangeCts?.Dispose();
            _networkChangeCts = new System.Threading.CancellationTokenSource();
            var token = _networkChangeCts.Token;

            BeginInvoke(new Action(async () =>
            {
                try { await Task.Delay(500, token); }
                catch (OperationCanceledException) { return; }

                // Re-checked after the delay, because the view may have been disposed or a newer
                // change may have cancelled this one meanwhile.
                if (IsDisposed || token.IsCancellationRequested) return;

                try
                {
                    // Mutes the combo's selection handler while items are replaced and reselected,
                    // so the rebuild does not write the interface back to the view model.
                    _isReloading = true;
                    RefreshNetworkInterfaceItems();

                    // Reapply selection after refresh (in case current selection disappeared)
                    SelectNetworkInterfaceOption(_viewModel!.GetMulticastInterfaceValue());
                }
                finally
                {
                    _isReloading = false;
                }

                // Detection runs after the list is rebuilt, so the hint reflects both the new
                // items and the new result.
                await RefreshDetectionStatusAsync();
                UpdateNetworkInterfaceHintLabel(); // Ensure IsAvailable colouring is refreshed
            }));
        };

        System.Net.NetworkInformation.NetworkChange.NetworkAddressChanged += _networkAddressChangedHandler;
    }

    /// <summary>
    /// Detaches the handler from the static NetworkChange event, which would otherwise keep
    /// referencing this view and firing after disposal, then cancels any pending refresh.
    /// </summary>
    private void UnhookNetworkChangeListener()
    {
        if (_networkAddressChangedHandler is not null)
        {
            System.Net.NetworkInformation.NetworkChange.NetworkAddressChanged -= _networkAddressChangedHandler;
            _networkAddressChangedHandler = null;
        }

        _networkChangeCts?.Cancel();
        _networkChangeCts?.Dispose();
        _networkChangeCts = null;
    }

    /// <summary>
    /// Same toggle pattern as BindCalibration, writing EnableMqttAutoTrigger.
    /// </summary>
    private void BindMqttAutoTrigger()
    {
        var settings = _viewModel!.Settings;

        toggleMqttAutoTrigger.IsOn = settings.EnableMqttAutoTrigger;
        toggleMqttAutoTrigger.Toggled += (_, _) =>
        {
            if (_isReloading) return;
            settings.EnableMqttAutoTrigger = toggleMqttAutoTrigger.IsOn;
            _viewModel.SaveAppSettings();
        };
    }

    /// <summary>
    /// Same toggle pattern, writing AutoProcessMeasurementAfterRecording.
    /// </summary>
    private void BindAutoProcessAfterRecording()
    {
        var settings = _viewModel!.Settings;

        toggleAutoProcessAfterRecording.IsOn = settings.AutoProcessMeasurementAfterRecording;
        toggleAutoProcessAfterRecording.Toggled += (_, _) =>
        {
            if (_isReloading) return;
            settings.AutoProcessMeasurementAfterRecording = toggleAutoProcessAfterRecording.IsOn;
            _viewModel.SaveAppSettings();
        };
    }

    /// <summary>
    /// On means HDMI and Off means Ethernet; any stored VideoRecordingType other than Hdmi shows as
    /// Off.
    /// </summary>
    private void BindHdmiEthernetConnection()
    {
        var settings = _viewModel!.Settings;

        toggleHdmiEthernetSwitch.IsOn = settings.VideoRecordingHdmiOrEthernet == VideoRecordingType.Hdmi;
        toggleHdmiEthernetSwitch.Toggled += (_, _) =>
        {
            if (_isReloading) return;
            settings.VideoRecordingHdmiOrEthernet = toggleHdmiEthernetSwitch.IsOn ? VideoRecordingType.Hdmi : VideoRecordingType.Ethernet;
            _viewModel.SaveAppSettings();
        };
    }

    /// <summary>
    /// Unlike the other toggles, this one has no _isReloading guard and writes no setting itself;
    /// each Toggled event goes straight to the view model's ApplyDarkMode.
    /// </summary>
    private void BindDarkModeToggle()
    {
        var settings = _viewModel!.Settings;

        toggleDarkMode.IsOn = settings.DarkMode;
        toggleDarkMode.Toggled += (_, _) =>
        {
            _viewModel.ApplyDarkMode(toggleDarkMode.IsOn);
        };
    }

    /// <summary>
    /// Sets the collapsible section's initial visibility and lets the whole header strip (button,
    /// panel, title and hint) toggle it. It then loads the active colour stops into the editor and
    /// forwards each edit to the view model.
    /// </summary>
    private void BindColorMap()
    {
        panelColorMapBody.Visible = _viewModel!.Settings.ColorMapExpanded;
        UpdateColorMapToggleText();

        btnToggleColorMap.Click += (_, _) => ToggleColorMapSection();
        panelColorMapHeader.Click += (_, _) => ToggleColorMapSection();
        labelColorMapTitle.Click += (_, _) => ToggleColorMapSection();
        labelColorMapExpandHint.Click += (_, _) => ToggleColorMapSection();

        // ColorStopsChanged is subscribed only after this load, so loading the active stops is not
        // sent back to the view model.
        gradientEditor.SetStops(_viewModel.Settings.ActiveColorStops);

        gradientEditor.ColorStopsChanged += (_, _) =>
        {
            // Copies each stop into a new ColorStop, so the list passed to UpdateColorStops does
            // not hold the editor's stop objects.
            var stops = gradientEditor.GetStops()
                .Select(stop => new ColorStop
                {
                    PositionPercent = stop.PositionPercent,
                    Color = stop.Color,
                    Label = stop.Label
                })
                .ToList();

            _viewModel.UpdateColorStops(stops);
        };
    }

    /// <summary>
    /// The scheme combo lists saved scheme names followed by two action items. Choosing an action
    /// item at once restores the active name in the combo and then opens the matching flow.
    /// Choosing a different name loads that scheme into the editor.
    /// </summary>
    private void BindColorScheme()
    {
        var settings = _viewModel!.Settings;
        RefreshSchemeCombo();
        comboColorScheme.EditValue = settings.ActiveColorSchemeName;

        comboColorScheme.SelectedIndexChanged += (_, _) =>
        {
            // Ignored during reload, and while an action item is being replaced by the active
            // name.
            if (_isReloading || _handlingSpecialSchemeItem) return;

            if (comboColorScheme.EditValue is AddNewSchemeAction)
            {
                // The flag covers only the edit-value reset, which raises this handler again; it
                // is cleared before the flow runs.
                _handlingSpecialSchemeItem = true;
                comboColorScheme.EditValue = settings.ActiveColorSchemeName; // restore before dialog
                _handlingSpecialSchemeItem = false;
                HandleAddNewScheme();
            }
            else if (comboColorScheme.EditValue is ManageSchemesAction)
            {
                _handlingSpecialSchemeItem = true;
                comboColorScheme.EditValue = settings.ActiveColorSchemeName;
                _handlingSpecialSchemeItem = false;
                ShowManageSchemesDialog();
            }
            else if (comboColorScheme.EditValue is string name && name != settings.ActiveColorSchemeName)
            {
                // Re-selecting the already active name does nothing, so programmatic selection of
                // the active scheme does not reload it.
                _viewModel.LoadColorScheme(name);
                // The editor is refreshed from settings here because ColorStopsChanged flows only
                // from the editor to the model.
                gradientEditor.SetStops(settings.ActiveColorStops);
            }
        };


        // Opens the save dialog pre-filled with the active name; cancelling or an empty name saves
        // nothing. A rejected save arrives as InvalidOperationException from SaveColorScheme and
        // is shown as a warning with its message.
        btnSaveScheme.Click += (_, _) =>
        {
            using var dlg = new SaveSchemeForm(settings.ActiveColorSchemeName);
            if (dlg.ShowDialog(this) != DialogResult.OK) return;

            var name = dlg.SchemeName;
            if (string.IsNullOrEmpty(name)) return;

            try
            {
                _viewModel.SaveColorScheme(name);

                // The list is rebuilt before selecting, so the saved name exists as an item.
                RefreshSchemeCombo();
                comboColorScheme.EditValue = name;
            }
            catch (InvalidOperationException ex)
            {
                XtraMessageBox.Show(this, ex.Message,
                    _translation?.Msg(CLASS_NAME, "MsgCannotSave", "Cannot Save") ?? "Cannot Save",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        };

        // Deletes the scheme shown in the combo after two checks: built-in schemes are refused
        // with an information message, and others need a Yes confirmation. A non-string edit
        // value, such as an action item, does nothing.
        btnDeleteScheme.Click += (_, _) =>
        {
            var name = comboColorScheme.EditValue as string;
            if (string.IsNullOrEmpty(name)) return;

            if (_viewModel.IsBuiltInScheme(name))
            {
                XtraMessageBox.Show(this, _translation?.Msg(CLASS_NAME, "MsgBuiltInSchemeCannotDelete", "'{0}' is a built-in scheme and cannot be deleted.", name) ?? $"'{name}' is a built-in scheme and cannot be deleted.",
                    _translation?.Msg(CLASS_NAME, "MsgCannotDelete", "Cannot Delete") ?? "Cannot Delete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var confirm = XtraMessageBox.Show(this, _translation?.Msg(CLASS_NAME, "MsgDeleteSchemeConfirm", "Delete scheme '{0}'?", name) ?? $"Delete scheme '{name}'?",
                _translation?.Msg(CLASS_NAME, "MsgConfirm", "Confirm") ?? "Confirm",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (confirm != DialogResult.Yes) return;

            // After deletion, the combo and editor follow whatever ActiveColorSchemeName the view
            // model now holds.
            _viewModel.DeleteColorScheme(name);

            RefreshSchemeCombo();
            comboColorScheme.EditValue = settings.ActiveColorSchemeName;
            gradientEditor.SetStops(settings.ActiveColorStops);
        };
    }

    /// <summary>
    /// Grid opacity is a 0-100 percent track bar. Line thickness casts track values 0..2 straight
    /// to and from LineThickness, so the enum's values and the track range must stay aligned.
    /// </summary>
    private void BindDisplayOptions()
    {
        var settings = _viewModel!.Settings;

        // Set before subscribing, so the initial value is not persisted.
        trackGridOpacity.Value = settings.GridOpacityPercent;
        trackGridOpacity.EditValueChanged += (_, _) =>
        {
            if (_isReloading) return;
            settings.GridOpacityPercent = trackGridOpacity.Value;
            _viewModel.SaveSettings();
        };

        trackLineThickness.Value = (int)settings.LineThickness;
        trackLineThickness.EditValueChanged += (_, _) =>
        {
            if (_isReloading) return;
            settings.LineThickness = (LineThickness)trackLineThickness.Value;
            _viewModel.SaveSettings();
        };
    }

    private void BindActions()
    {
        btnResetDefaults.Click += (_, _) =>
        {
            // Resets in the view model, then pushes every value into the controls under
            // _isReloading, so the reload itself triggers no saves from the control handlers.
            _viewModel!.ResetToDefaults();
            ReloadFromModel();
        };

        btnClose.Click += (_, _) => CloseRequested?.Invoke(this, EventArgs.Empty);
    }

    // ---- Helpers ------------------------------------------------

    private sealed class NetworkInterfaceOption
    {
        /// <summary>
        /// Combo item for one interface choice. Value is stored and compared ("Auto" or an
        /// interface name), and DisplayText is what the combo shows through ToString. IsAvailable
        /// is false only for a stored interface that is currently missing.
        /// </summary>
        public required string Value { get; init; }

        public override string ToString() => DisplayText;
        public string DisplayText { get; set; } = string.Empty;
        public bool IsAvailable { get; set; } = true;
    }

    private sealed class AddNewSchemeAction
    {
        /// <summary>
        /// Sentinel for creating a scheme; the selection handler identifies it by type, never by
        /// its text.
        /// </summary>
        public override string ToString() => "➕  Add New";
    }

    private sealed class ManageSchemesAction
    {
        public override string ToString() => "✏️  Manage";
    }

    /// <summary>
    /// Replaces the list with the current names plus the two action items. It keeps the previous
    /// selection when that is still a saved name; otherwise, including when an action item or
    /// nothing was selected, it selects the active scheme name.
    /// </summary>
    private void RefreshSchemeCombo()
    {
        if (_viewModel is null) return;

        var userSchemeNames = _viewModel.SchemeNames;
        // Read before Clear, which can reset the edit value.
        var previouslySelected = comboColorScheme.EditValue as string;
        comboColorScheme.Properties.Items.Clear();
        comboColorScheme.Properties.Items.AddRange(userSchemeNames.ToArray());
        // The action items are appended after every scheme name, so they always sit at the bottom
        // of the list.
        comboColorScheme.Properties.Items.Add(_addNewSchemeAction);
        comboColorScheme.Properties.Items.Add(_manageSchemesAction);

        // Restore selection if the previously selected item still exists, otherwise fall back to active scheme
        var selectionToRestore = previouslySelected is not null && userSchemeNames.Contains(previouslySelected)
            ? previouslySelected
            : _viewModel.Settings.ActiveColorSchemeName;

        comboColorScheme.EditValue = selectionToRestore;
    }

    // ---- Collapsible card logic ------------------------------------------------

    private void ToggleColorMapSection()
    {
        if (_viewModel is null) return;

        // The view model flips and stores the expanded flag and returns the new state; the body,
        // toggle text and card layout follow it.
        var isExpanded = _viewModel.ToggleColorMapExpanded();

        panelColorMapBody.Visible = isExpanded;
        UpdateColorMapToggleText();
        RelayoutVisualizationCard(isExpanded);
    }

    /// <summary>
    /// Shifts every visualization child below the color map body up by 249 px when collapsed, or
    /// back to its stored Top when expanded. It then sizes the card to its lowest visible child +
    /// 10 and reflows the cards. The title, separator, header strip, dark-mode row and the body
    /// itself are excluded from the shift.
    /// </summary>
    private void RelayoutVisualizationCard(bool expanded)
    {
        var colorMapOffset = expanded ? 0 : -CollapseOffset;

        foreach (Control ctrl in panelVisualizationCard.Controls)
        {
            if (ctrl == labelVisualizationTitle || ctrl == separatorVisualization || ctrl == panelColorMapHeader || ctrl == panelColorMapBody || ctrl == panelDarkModeRow)
                continue;

            // Tag holds the Top saved by StoreOriginalPositions. Only controls with such an int
            // Tag get the same result on repeated calls; others are offset from their current Top.
            var originalY = ctrl.Tag is int t ? t : ctrl.Top;
            ctrl.Top = originalY + colorMapOffset;
        }

        // Example for visible controls: collapsed, the track bars move from 511 to 262 and end at
        // 318, giving a card height of 328. Expanded, they end at 567, giving 577.
        var maxBottom = 0;
        foreach (Control ctrl in panelVisualizationCard.Controls)
            if (ctrl.Visible && ctrl.Bottom > maxBottom) maxBottom = ctrl.Bottom;

        panelVisualizationCard.Height = maxBottom + 10;

        ReflowSettingsCards();
    }

    /// <summary>
    /// Stacks the visible cards in a fixed order (camera, visualization, exclude area) 20 px apart
    /// and puts the reset button after the last one. It sets the scroll minimum height to the
    /// button bottom + 10 so everything can be scrolled to. Hidden cards take no space, which is
    /// how viewer mode closes the gaps.
    /// </summary>
    private void ReflowSettingsCards()
    {
        const int MarginBetweenCards = 20;
        const int padBottom = 10;
        const int padTop = 8;
        // Example: header bottom 59 gives camera top 67, and a 500 px camera card puts the
        // visualization card at 67+500+20=587.
        var y = panelHeader.Bottom + padTop;

        if (panelCameraCard.Visible)
        {
            panelCameraCard.Top = y;
            y = panelCameraCard.Bottom + MarginBetweenCards;
        }
        if (panelVisualizationCard.Visible)
        {
            panelVisualizationCard.Top = y;
            y = panelVisualizationCard.Bottom + MarginBetweenCards;
        }

        if (panelExcludeAreaTemplateCard.Visible)
        {
            panelExcludeAreaTemplateCard.Top = y;
            y = panelExcludeAreaTemplateCard.Bottom + MarginBetweenCards;
        }

        btnResetDefaults.Top = y;
        scrollableControl.AutoScrollMinSize = new Size(0, btnResetDefaults.Bottom + padBottom);
    }

    /// <summary>
    /// Reads the expanded flag from settings, not from the body's visibility, so it must run after
    /// the flag has changed. With no view model it shows the collapsed state.
    /// </summary>
    private void UpdateColorMapToggleText()
    {
        var isExpanded = _viewModel?.Settings.ColorMapExpanded ?? false;
        btnToggleColorMap.Text = isExpanded ? "▲" : "▼";
        labelColorMapExpandHint.Text = isExpanded ? _collapseText : _expandText;
    }

    // ---- Model → UI reload ------------------------------------------------

    private void RefreshCameraModelItems(string selectedCameraModel)
    {
        // Reloads the models from CameraModelsProvider on every call. With none, the combo is
        // disabled and holds only the placeholder. Otherwise a stored model missing from the
        // loaded list is appended, so a saved model that is no longer offered still displays.
        comboCameraModel.Properties.Items.Clear();

        var availableCameraModels = CameraModelsProvider.LoadAvailableCameraModels();
        comboCameraModel.Enabled = availableCameraModels.Count > 0;

        if (!comboCameraModel.Enabled)
        {
            comboCameraModel.Properties.Items.Add(NoCamerasFoundText);
            return;
        }

        comboCameraModel.Properties.Items.AddRange(availableCameraModels.ToArray());

        // Blank or whitespace-only stored values are not appended.
        if (!string.IsNullOrWhiteSpace(selectedCameraModel) &&
            !comboCameraModel.Properties.Items.Cast<object>().Any(item => Equals(item, selectedCameraModel)))
        {
            comboCameraModel.Properties.Items.Add(selectedCameraModel);
        }
    }

    /// <summary>
    /// Pushes all settings into the controls with _isReloading set. The finally block clears the
    /// flag even if a control update throws; otherwise every persisting handler would stay muted.
    /// </summary>
    private void ReloadFromModel()
    {
        if (_viewModel is null) return;

        _isReloading = true;
        try
        {
            ReloadControlsFromModel();
        }
        finally
        {
            _isReloading = false;
        }
    }

    /// <summary>
    /// Repeats the Bind* initial assignments for every control, then redoes the color map state,
    /// both card layouts and the template dial. It must be reached through ReloadFromModel so the
    /// persisting handlers stay silent.
    /// </summary>
    private void ReloadControlsFromModel()
    {
        var settings = _viewModel!.Settings;

        // Camera models are reloaded too, so models added or removed since binding appear.
        RefreshCameraModelItems(settings.CameraModel);
        comboCameraModel.EditValue = comboCameraModel.Enabled ? settings.CameraModel : NoCamerasFoundText;

        toggleAutoProcessAfterRecording.IsOn = settings.AutoProcessMeasurementAfterRecording;
        toggleCalibration.IsOn = settings.EnableCameraCalibration;
        toggleMqttAutoTrigger.IsOn = settings.EnableMqttAutoTrigger;
        toggleHdmiEthernetSwitch.IsOn = settings.VideoRecordingHdmiOrEthernet == VideoRecordingType.Hdmi;
        RefreshNetworkInterfaceItems();
        // The hint is refreshed explicitly, because the muted selection handler does not do it
        // during reload.
        SelectNetworkInterfaceOption(_viewModel!.GetMulticastInterfaceValue());
        UpdateNetworkInterfaceHintLabel();
        toggleDarkMode.IsOn = settings.DarkMode;

        RefreshSchemeCombo();
        // Set again because RefreshSchemeCombo may have kept a previous selection instead of the
        // active name.
        comboColorScheme.EditValue = settings.ActiveColorSchemeName;
        gradientEditor.SetStops(settings.ActiveColorStops);
        trackGridOpacity.Value = settings.GridOpacityPercent;
        trackLineThickness.Value = (int)settings.LineThickness;

        panelColorMapBody.Visible = settings.ColorMapExpanded;
        UpdateColorMapToggleText();
        // Camera card layout runs first, so the reflow inside RelayoutVisualizationCard uses the
        // updated camera card height.
        ApplyCameraToggleColumnLayout();
        RelayoutVisualizationCard(settings.ColorMapExpanded); // also calls ReflowSettingsCards

        // The dial reads ranges from settings when painting, so invalidating is enough to show the
        // reloaded template.
        excludeAreaTemplateCirclePanel.Invalidate();
        UpdateExcludeAreaTemplateInfoLabel();
    }

    // ---- Graphics configuration methods ------------------------------------------------

    private void HandleAddNewScheme()
    {
        if (_viewModel is null) return;

        try
        {
            // The view model creates the scheme and returns its name. A refusal arrives as
            // InvalidOperationException and is shown as a warning with its message.
            var newSchemeName = _viewModel.AddNewColorScheme();

            RefreshSchemeCombo();
            comboColorScheme.EditValue = newSchemeName;
        }
        catch (InvalidOperationException ex)
        {
            XtraMessageBox.Show(this, ex.Message,
                _translation?.Msg(CLASS_NAME, "MsgCannotAdd", "Cannot Add") ?? "Cannot Add",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
    /// <summary>
    /// Opens the manage dialog modally with the view model and translation service, then resyncs
    /// the combo and editor to the active scheme. Without a view model or translation service,
    /// nothing is shown.
    /// </summary>
    private void ShowManageSchemesDialog()
    {
        if (_viewModel == null) return;

        if (_translation is null) return;

        using var manageSchemesForm = new ManageSchemesForm(_viewModel, _translation);
        manageSchemesForm.ShowDialog(this);

        RefreshSchemeCombo();
        comboColorScheme.EditValue = _viewModel.Settings.ActiveColorSchemeName;
        gradientEditor.SetStops(_viewModel.Settings.ActiveColorStops);
    }

    /// <summary>
    /// Hooks painting, mouse dragging and reset for the template dial. The cross cursor is set on
    /// the whole view while the pointer is over the dial.
    /// </summary>
    private void InitializeExcludeAreaTemplateBindings()
    {
        excludeAreaTemplateCirclePanel.Paint += ExcludeAreaTemplateCirclePanel_Paint;
        excludeAreaTemplateCirclePanel.MouseMove += ExcludeAreaTemplateCirclePanel_MouseMove;
        excludeAreaTemplateCirclePanel.MouseEnter += (_, _) => Cursor = Cursors.Cross;
        excludeAreaTemplateCirclePanel.MouseLeave += (_, _) => Cursor = Cursors.Default;
        excludeAreaTemplateCirclePanel.MouseDown += ExcludeAreaTemplateCirclePanel_MouseDown;
        excludeAreaTemplateCirclePanel.MouseUp += ExcludeAreaTemplateCirclePanel_MouseUp;

        btnResetExcludeAreaTemplate.Click += BtnResetExcludeAreaTemplate_Click;

        UpdateExcludeAreaTemplateInfoLabel();
    }

    /// <summary>
    /// Starts a drag at the angle under the pointer with zero sweep. Until the pointer moves the
    /// sweep stays 0, so a plain click saves nothing.
    /// </summary>
    private void ExcludeAreaTemplateCirclePanel_MouseDown(object? sender, MouseEventArgs e)
    {
        if (e.Button != MouseButtons.Left) return;

        _isTemplateDragging = true;
        _templateStartAngle = CalculateTemplateAngleFromPoint(e.X, e.Y);
        _templateEndAngle = _templateStartAngle;
        _templateAccumulatedSweep = 0;
        _templateLastDragAngle = _templateStartAngle;
        excludeAreaTemplateCirclePanel.Invalidate();
    }

    /// <summary>
    /// Saves the dragged arc so that it always runs clockwise from "from" to "to". A clockwise drag
    /// (positive sweep) keeps start to end; a counter-clockwise drag swaps them. For example,
    /// dragging counter-clockwise from 90 to 30 saves 30 to 90.
    /// </summary>
    private void ExcludeAreaTemplateCirclePanel_MouseUp(object? sender, MouseEventArgs e)
    {
        if (!_isTemplateDragging) return;

        _isTemplateDragging = false;

        // A drag that returns to its start after a full turn has sweep ±360, not 0, so it is still
        // saved, with from equal to to, which the drawing code renders as a full circle.
        if (_templateStartAngle >= 0 && _templateEndAngle >= 0 && _templateAccumulatedSweep != 0)
        {
            var from = _templateAccumulatedSweep >= 0 ? _templateStartAngle : _templateEndAngle;
            var to = _templateAccumulatedSweep >= 0 ? _templateEndAngle : _templateStartAngle;

            var newRange = new AngularRange(from, to);
            // Passes a one-element list holding only the dragged range.
            _viewModel?.SaveExcludeAreaTemplate([newRange]);

            UpdateExcludeAreaTemplateInfoLabel();
            _logger?.LogInformation("Exclude area template set: {FromAngle}° to {ToAngle}°", from, to);
        }

        excludeAreaTemplateCirclePanel.Invalidate();
    }

    /// <summary>
    /// Adds the shortest signed step between successive pointer angles to the sweep, so crossing
    /// the top counts as a small step. For example, last 350 and current 5 give 5-350=-345,
    /// corrected to +15.
    /// </summary>
    private void ExcludeAreaTemplateCirclePanel_MouseMove(object? sender, MouseEventArgs e)
    {
        if (!_isTemplateDragging) return;

        var currentAngle = CalculateTemplateAngleFromPoint(e.X, e.Y);
        var delta = currentAngle - _templateLastDragAngle;

        if (delta > 180) delta -= 360;
        else if (delta < -180) delta += 360;

        _templateAccumulatedSweep += delta;
        _templateLastDragAngle = currentAngle;
        _templateEndAngle = currentAngle;

        excludeAreaTemplateCirclePanel.Invalidate();
    }

    /// <summary>
    /// Draws a clock-style dial (outer and inner rings, cross-hairs, 12 ticks and hour numbers). It
    /// then draws the saved template ranges as translucent red pies and, during a drag, the live
    /// arc in blue. The dial geometry is stored here for hit testing.
    /// </summary>
    private void ExcludeAreaTemplateCirclePanel_Paint(object? sender, PaintEventArgs e)
    {
        var g = e.Graphics;
        g.SmoothingMode = SmoothingMode.AntiAlias;

        var centerX = excludeAreaTemplateCirclePanel.Width / 2;
        var centerY = excludeAreaTemplateCirclePanel.Height / 2;
        // Leaves 35 px around the circle for ticks and numbers; on the 400x300 designer panel the
        // radius is 150-35=115.
        var radius = Math.Min(centerX, centerY) - 35;

        using (var pen = new Pen(Color.FromArgb(82, 82, 82), 3f))
        {
            DrawTemplateCircle(pen, g, centerX, centerY, radius);

            // The same pen is reused: a 3 px outer ring, a 1 px ring 5 px inside it, and 2 px
            // cross-hairs through the centre.
            pen.Width = 1;
            DrawTemplateCircle(pen, g, centerX, centerY, radius - 5);

            pen.Width = 2;
            g.DrawLine(pen, centerX + radius, centerY, centerX - radius, centerY);
            g.DrawLine(pen, centerX, centerY + radius, centerX, centerY - radius);

            pen.Color = Color.Gray;
            pen.Width = 3;
            // Ticks run inward from radius+10 for 6 px; with radius 115 that is 125 to 119.
            var markingRadius = radius + 10;
            var markingLength = 6;

            for (var i = 0; i < 12; i++)
            {
                // i*30-90 puts i=0 at the top (-90 degrees in screen coordinates, where y grows
                // downward) and proceeds clockwise.
                var markingAngle = (i * 30 - 90) * Math.PI / 180.0;
                var startX = centerX + (int)(markingRadius * Math.Cos(markingAngle));
                var startY = centerY + (int)(markingRadius * Math.Sin(markingAngle));
                var endX = centerX + (int)((markingRadius - markingLength) * Math.Cos(markingAngle));
                var endY = centerY + (int)((markingRadius - markingLength) * Math.Sin(markingAngle));
                g.DrawLine(pen, startX, startY, endX, endY);
            }
        }

        using (var font = new Font("Segoe UI", 9f, FontStyle.Bold))
        using (var brush = new SolidBrush(Color.Gray))
        {
            // Numbers are centred 12 px outside the tick start, so 12 lands at the top and 3 at
            // the right, like a clock face.
            var numberRadius = (radius + 10) + 12;

            for (var i = 1; i <= 12; i++)
            {
                var angle = (i * 30 - 90) * Math.PI / 180.0;
                var x = centerX + (int)(numberRadius * Math.Cos(angle));
                var y = centerY + (int)(numberRadius * Math.Sin(angle));

                var text = i.ToString();
                var size = g.MeasureString(text, font);
                g.DrawString(text, font, brush, x - size.Width / 2, y - size.Height / 2);
            }
        }

        using (var centerBrush = new SolidBrush(Color.FromArgb(115, 115, 115)))
            g.FillEllipse(centerBrush, centerX - 5, centerY - 5, 10, 10);

        _templateCircleCenterX = centerX;
        _templateCircleCenterY = centerY;
        // Ranges are drawn 10 px inside the outer ring. This radius is also what
        // CalculateTemplateAngleFromPoint checks to know a paint has happened.
        _templateCircleRadius = radius - 10;

        // Ranges are read from settings on every paint, so a reset or reload only needs
        // Invalidate.
        var templateRanges = _viewModel?.Settings.IgnoredAnglesTemplate;

        if (templateRanges != null)
        {
            foreach (var range in templateRanges)
            {
                DrawTemplateExcludedArc(g, centerX, centerY, _templateCircleRadius, range.From, range.To,
                    Color.FromArgb(80, 255, 0, 0), 3f, true);
            }
        }

        // The live arc appears only once the pointer has moved away from the start angle.
        if (_isTemplateDragging && _templateStartAngle >= 0 && _templateAccumulatedSweep != 0)
        {
            var from = _templateAccumulatedSweep >= 0 ? _templateStartAngle : _templateEndAngle;
            var to = _templateAccumulatedSweep >= 0 ? _templateEndAngle : _templateStartAngle;

            DrawTemplateExcludedArc(g, centerX, centerY, _templateCircleRadius, from, to,
                Color.FromArgb(100, 0, 150, 255), 6f, false);
        }
    }

    private static void DrawTemplateCircle(Pen pen, Graphics graphics, int centerX, int centerY, int radius)
    {
        graphics.DrawEllipse(pen, centerX - radius, centerY - radius, radius * 2, radius * 2);
    }

    /// <summary>
    /// Converts a clockwise-from-top range into GDI+ angles and draws it. Both ends are folded into
    /// 0..359, and the sweep runs clockwise from "from" to "to", wrapping through 0. GDI+ measures
    /// its start clockwise from 3 o'clock, so the start is the top-based angle minus 90.
    /// </summary>
    private static void DrawTemplateExcludedArc(Graphics g, int centerX, int centerY, int radius,
        int fromAngle, int toAngle, Color color, float penWidth, bool fill)
    {
        // A panel too small for a positive radius draws nothing.
        if (radius <= 0) return;

        var normalizedFrom = ((fromAngle % 360) + 360) % 360;
        var normalizedTo = ((toAngle % 360) + 360) % 360;

        // Example: from 300 to 30 gives sweep (360-300)+30=90, and the GDI+ start is 300-90=210.
        var sweep = normalizedTo >= normalizedFrom
            ? normalizedTo - normalizedFrom
            : (360 - normalizedFrom) + normalizedTo;
        // Equal ends give sweep 0, which is drawn as a full circle.
        if (sweep <= 0) sweep = 360;

        var startAngle = ((normalizedFrom - 90) % 360 + 360) % 360;

        using var brush = new SolidBrush(color);
        using var pen = new Pen(color, penWidth);

        // Saved ranges get a filled pie plus an outline; the live drag shows only the thicker
        // outline.
        if (fill)
            g.FillPie(brush, centerX - radius, centerY - radius, radius * 2, radius * 2, startAngle, sweep);

        g.DrawArc(pen, centerX - radius, centerY - radius, radius * 2, radius * 2, startAngle, sweep);
    }

    /// <summary>
    /// Returns the pointer angle in whole degrees clockwise from the top of the dial, in 0..359.
    /// Atan2 measures from 3 o'clock with y downward, and adding 90 moves zero to 12 o'clock. For
    /// example, a point straight left of centre gives 180+90=270. Distance from the centre is not
    /// checked.
    /// </summary>
    private int CalculateTemplateAngleFromPoint(int x, int y)
    {
        // Before the first paint the centre is unknown, so every point maps to 0.
        if (_templateCircleRadius <= 0) return 0;

        var dx = x - _templateCircleCenterX;
        var dy = y - _templateCircleCenterY;
        // The int cast truncates toward zero, and the modulo pair folds negatives: -180..180 plus
        // 90 spans -90..270, so for example -45 becomes 315.
        var angle = (int)(Math.Atan2(dy, dx) * 180.0 / Math.PI + 90);
        return (angle % 360 + 360) % 360;
    }

    /// <summary>
    /// Clears the template in the view model and any drag in progress, then repaints and updates
    /// the info label.
    /// </summary>
    private void BtnResetExcludeAreaTemplate_Click(object? sender, EventArgs e)
    {
        _viewModel?.ResetExcludeAreaTemplate();
        // Resetting both angles to -1 returns the drag state to "nothing picked".
        _isTemplateDragging = false;
        _templateStartAngle = -1;
        _templateEndAngle = -1;
        excludeAreaTemplateCirclePanel.Invalidate();
        UpdateExcludeAreaTemplateInfoLabel();
        _logger?.LogInformation("Exclude area template reset by user");
    }

    /// <summary>
    /// Shows the info label only when at least one range exists, listing each range as From°–To°
    /// after the translated prefix, for example "Excluded range: 30°–90°". A null or empty list
    /// hides the label and clears its text.
    /// </summary>
    private void UpdateExcludeAreaTemplateInfoLabel()
    {
        var templateRanges = _viewModel?.Settings.IgnoredAnglesTemplate;
        var hasTemplate = templateRanges is { Count: > 0 };

        labelExcludeAreaTemplateInfo.Visible = hasTemplate;

        if (hasTemplate)
        {
            var prefix = _translation?.Txt(CLASS_NAME, "TxtExcludeAreaTemplateRange", "Excluded range:") ?? "Excluded range:";
            var rangesText = string.Join(", ", templateRanges!.Select(r => $"{r.From}°–{r.To}°"));
            labelExcludeAreaTemplateInfo.Text = prefix + " " + rangesText;
        }
        else
        {
            labelExcludeAreaTemplateInfo.Text = string.Empty;
        }
    }

    /// <summary>
    /// In viewer mode, hides the camera and exclude-area cards and restacks the rest. With no
    /// viewer mode or no license provider, nothing changes, and nothing here shows the cards again.
    /// </summary>
    private void ApplyViewerModeRestrictions()
    {
        if (_licenseProvider?.IsViewerMode != true) return;

        panelCameraCard.Visible = false;
        panelExcludeAreaTemplateCard.Visible = false;
        ReflowSettingsCards();
    }

    // ---- Cleanup ------------------------------------------------

    protected override void Dispose(bool disposing)
    {
        // Unhooks the static network event before the components are disposed, so no change
        // notification reaches a disposed view.
        if (disposing)
        {
            UnhookNetworkChangeListener();
            components?.Dispose();
        }
        base.Dispose(disposing);
    }

    // ---- Designer ------------------------------------------------

    private System.ComponentModel.IContainer? components;
    private DevExpress.Utils.MVVM.MVVMContext settingsMvvmContext;
    private XtraScrollableControl scrollableControl;
    private PanelControl panelHeader;
    private LabelControl labelSettingsTitle;
    private SimpleButton btnResetDefaults;
    private SimpleButton btnClose;
    private PanelControl panelCameraCard;
    private LabelControl labelCameraTitle;
    private SeparatorControl separatorCamera;
    private LabelControl labelCameraModel;
    private ComboBoxEdit comboCameraModel;
    private LabelControl labelCameraModelHint;
    private LabelControl labelHdmiEthernetHint;
    private LabelControl labelNetworkInterface;
    private ComboBoxEdit comboNetworkInterface;
    private LabelControl labelNetworkInterfaceHint;
    private LabelControl labelEnableCalibration;
    private LabelControl labelEnableCalibrationHint;
    private ToggleSwitch toggleCalibration;
    private LabelControl labelEnableMqttAutoTrigger;
    private LabelControl labelAutoProcessAfterRecording;
    private LabelControl labelAutoProcessAfterRecordingHint;
    private LabelControl labelHdmiEthernetSwitch;
    private LabelControl labelMqttAutoTriggerHint;
    private ToggleSwitch toggleMqttAutoTrigger;
    private ToggleSwitch toggleAutoProcessAfterRecording;
    private ToggleSwitch toggleHdmiEthernetSwitch;
    private PanelControl panelVisualizationCard;
    private LabelControl labelVisualizationTitle;
    private SeparatorControl separatorVisualization;
    private PanelControl panelDarkModeRow;
    private LabelControl labelDarkModeIcon;
    private LabelControl labelDarkMode;
    private LabelControl labelDarkModeHint;
    private ToggleSwitch toggleDarkMode;
    private PanelControl panelColorMapHeader;
    private LabelControl labelColorMapTitle;
    private LabelControl labelColorMapExpandHint;
    private SimpleButton btnToggleColorMap;
    private PanelControl panelColorMapBody;
    /// <summary>
    /// Color map editor whose stops are exchanged with the view model through SetStops, GetStops
    /// and ColorStopsChanged.
    /// </summary>
    private ColorMap gradientEditor;
    private PanelControl panelSchemeRow;
    private LabelControl labelColorScheme;
    private ComboBoxEdit comboColorScheme;
    private SimpleButton btnSaveScheme;
    private SimpleButton btnDeleteScheme;
    private LabelControl labelGridOpacity;
    private TrackBarControl trackGridOpacity;
    private LabelControl lblOpacity0;
    private LabelControl lblOpacity50;
    private LabelControl lblOpacity100;
    private LabelControl labelLineThickness;
    private TrackBarControl trackLineThickness;
    private LabelControl lblThicknessThin;
    private LabelControl lblThicknessMedium;
    private LabelControl lblThicknessThick;
    private PanelControl panelExcludeAreaTemplateCard;
    private LabelControl labelExcludeAreaTemplateTitle;
    private SeparatorControl separatorExcludeAreaTemplate;
    private LabelControl labelExcludeAreaTemplateHint;
    /// <summary>
    /// Black panel that the template dial is painted on; its size sets the dial radius.
    /// </summary>
    private PanelControl excludeAreaTemplateCirclePanel;
    private LabelControl labelExcludeAreaTemplateInfo;
    private SimpleButton btnResetExcludeAreaTemplate;

    /// <summary>
    /// Creates every control, suspends layout, sets fixed positions, sizes and default English
    /// texts, then resumes layout. The Y positions set here are the ones StoreOriginalPositions
    /// later records. Several of them are overwritten at runtime by the camera card layout and
    /// ReflowSettingsCards.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        settingsMvvmContext = new DevExpress.Utils.MVVM.MVVMContext(components);
        scrollableControl = new XtraScrollableControl();
        btnResetDefaults = new SimpleButton();
        panelVisualizationCard = new PanelControl();
        labelVisualizationTitle = new LabelControl();
        separatorVisualization = new SeparatorControl();
        panelColorMapHeader = new PanelControl();
        labelColorMapTitle = new LabelControl();
        labelColorMapExpandHint = new LabelControl();
        btnToggleColorMap = new SimpleButton();
        panelColorMapBody = new PanelControl();
        gradientEditor = new ColorMap();
        panelSchemeRow = new PanelControl();
        labelColorScheme = new LabelControl();
        comboColorScheme = new ComboBoxEdit();
        btnSaveScheme = new SimpleButton();
        btnDeleteScheme = new SimpleButton();
        labelGridOpacity = new LabelControl();
        trackGridOpacity = new TrackBarControl();
        lblOpacity0 = new LabelControl();
        lblOpacity50 = new LabelControl();
        lblOpacity100 = new LabelControl();
        labelLineThickness = new LabelControl();
        trackLineThickness = new TrackBarControl();
        lblThicknessThin = new LabelControl();
        lblThicknessMedium = new LabelControl();
        lblThicknessThick = new LabelControl();
        panelDarkModeRow = new PanelControl();
        labelDarkModeIcon = new LabelControl();
        labelDarkMode = new LabelControl();
        labelDarkModeHint = new LabelControl();
        toggleDarkMode = new ToggleSwitch();
        panelCameraCard = new PanelControl();
        labelCameraTitle = new LabelControl();
        separatorCamera = new SeparatorControl();
        labelCameraModel = new LabelControl();
        comboCameraModel = new ComboBoxEdit();
        labelCameraModelHint = new LabelControl();
        labelNetworkInterface = new LabelControl();
        comboNetworkInterface = new ComboBoxEdit();
        labelNetworkInterfaceHint = new LabelControl();
        labelHdmiEthernetHint = new LabelControl();
        labelEnableCalibration = new LabelControl();
        labelEnableCalibrationHint = new LabelControl();
        toggleCalibration = new ToggleSwitch();
        labelEnableMqttAutoTrigger = new LabelControl();
        labelAutoProcessAfterRecording = new LabelControl();
        labelAutoProcessAfterRecordingHint = new LabelControl();
        labelHdmiEthernetSwitch = new LabelControl();
        labelMqttAutoTriggerHint = new LabelControl();
        toggleMqttAutoTrigger = new ToggleSwitch();
        toggleAutoProcessAfterRecording = new ToggleSwitch();
        toggleHdmiEthernetSwitch = new ToggleSwitch();
        panelHeader = new PanelControl();
        btnClose = new SimpleButton();
        labelSettingsTitle = new LabelControl();
        panelExcludeAreaTemplateCard = new PanelControl();
        labelExcludeAreaTemplateTitle = new LabelControl();
        separatorExcludeAreaTemplate = new SeparatorControl();
        labelExcludeAreaTemplateHint = new LabelControl();
        excludeAreaTemplateCirclePanel = new PanelControl();
        labelExcludeAreaTemplateInfo = new LabelControl();
        btnResetExcludeAreaTemplate = new SimpleButton();
        ((System.ComponentModel.ISupportInitialize)settingsMvvmContext).BeginInit();
        scrollableControl.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)panelVisualizationCard).BeginInit();
        panelVisualizationCard.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)separatorVisualization).BeginInit();
        ((System.ComponentModel.ISupportInitialize)panelColorMapHeader).BeginInit();
        panelColorMapHeader.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)panelColorMapBody).BeginInit();
        panelColorMapBody.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)panelSchemeRow).BeginInit();
        panelSchemeRow.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)comboColorScheme.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)trackGridOpacity).BeginInit();
        ((System.ComponentModel.ISupportInitialize)trackGridOpacity.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)trackLineThickness).BeginInit();
        ((System.ComponentModel.ISupportInitialize)trackLineThickness.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)panelDarkModeRow).BeginInit();
        panelDarkModeRow.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)toggleDarkMode.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)panelCameraCard).BeginInit();
        panelCameraCard.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)separatorCamera).BeginInit();
        ((System.ComponentModel.ISupportInitialize)comboCameraModel.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)comboNetworkInterface.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)toggleCalibration.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)toggleMqttAutoTrigger.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)toggleAutoProcessAfterRecording.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)toggleHdmiEthernetSwitch.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)panelHeader).BeginInit();
        panelHeader.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)panelExcludeAreaTemplateCard).BeginInit();
        panelExcludeAreaTemplateCard.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)excludeAreaTemplateCirclePanel).BeginInit();
        SuspendLayout();
        //
        // settingsMvvmContext
        //
        settingsMvvmContext.ContainerControl = this;
        settingsMvvmContext.ViewModelType = typeof(SettingsTabViewModel);
        //
        // scrollableControl
        //
        scrollableControl.Controls.Add(btnResetDefaults);
        scrollableControl.Controls.Add(panelVisualizationCard);
        scrollableControl.Controls.Add(panelCameraCard);
        scrollableControl.Controls.Add(panelExcludeAreaTemplateCard);
        scrollableControl.Controls.Add(panelHeader);
        scrollableControl.Dock = DockStyle.Fill;
        scrollableControl.Location = new Point(0, 0);
        scrollableControl.Margin = new Padding(4, 2, 4, 2);
        scrollableControl.Name = "scrollableControl";
        scrollableControl.Padding = new Padding(30, 0, 30, 20);
        scrollableControl.Size = new Size(833, 891);
        scrollableControl.TabIndex = 0;
        //
        // btnResetDefaults
        //
        btnResetDefaults.Appearance.Font = new Font("Segoe UI", 9F);
        btnResetDefaults.Appearance.Options.UseFont = true;
        btnResetDefaults.AutoSize = true;
        btnResetDefaults.Location = new Point(30, 974);
        btnResetDefaults.Margin = new Padding(4, 2, 4, 2);
        btnResetDefaults.MinimumSize = new Size(160, 39);
        btnResetDefaults.Name = "btnResetDefaults";
        btnResetDefaults.Size = new Size(200, 39);
        btnResetDefaults.TabIndex = 1;
        btnResetDefaults.Text = "⟲  Reset to Defaults";
        //
        // panelVisualizationCard
        //
        panelVisualizationCard.BorderStyle = BorderStyles.Simple;
        panelVisualizationCard.Controls.Add(labelVisualizationTitle);
        panelVisualizationCard.Controls.Add(separatorVisualization);
        panelVisualizationCard.Controls.Add(panelColorMapHeader);
        panelVisualizationCard.Controls.Add(panelColorMapBody);
        panelVisualizationCard.Controls.Add(labelGridOpacity);
        panelVisualizationCard.Controls.Add(trackGridOpacity);
        panelVisualizationCard.Controls.Add(lblOpacity0);
        panelVisualizationCard.Controls.Add(lblOpacity50);
        panelVisualizationCard.Controls.Add(lblOpacity100);
        panelVisualizationCard.Controls.Add(labelLineThickness);
        panelVisualizationCard.Controls.Add(trackLineThickness);
        panelVisualizationCard.Controls.Add(lblThicknessThin);
        panelVisualizationCard.Controls.Add(lblThicknessMedium);
        panelVisualizationCard.Controls.Add(lblThicknessThick);
        panelVisualizationCard.Controls.Add(panelDarkModeRow);
        panelVisualizationCard.Location = new Point(30, 418);
        panelVisualizationCard.Margin = new Padding(4, 2, 4, 2);
        panelVisualizationCard.Name = "panelVisualizationCard";
        panelVisualizationCard.Padding = new Padding(20, 16, 20, 16);
        panelVisualizationCard.Size = new Size(772, 574);
        panelVisualizationCard.TabIndex = 0;
        //
        // labelVisualizationTitle
        //
        labelVisualizationTitle.Appearance.Font = new Font("Segoe UI Semibold", 12F);
        labelVisualizationTitle.Appearance.Options.UseFont = true;
        labelVisualizationTitle.AutoSizeMode = LabelAutoSizeMode.Horizontal;
        labelVisualizationTitle.Location = new Point(20, 16);
        labelVisualizationTitle.Margin = new Padding(4, 2, 4, 2);
        labelVisualizationTitle.Name = "labelVisualizationTitle";
        labelVisualizationTitle.Size = new Size(233, 28);
        labelVisualizationTitle.TabIndex = 0;
        labelVisualizationTitle.Text = "📈  Visualization Settings";
        //
        // separatorVisualization
        //
        separatorVisualization.Location = new Point(20, 42);
        separatorVisualization.Margin = new Padding(4, 2, 4, 2);
        separatorVisualization.Name = "separatorVisualization";
        separatorVisualization.Size = new Size(700, 2);
        separatorVisualization.TabIndex = 1;
        //
        // panelColorMapHeader
        //
        panelColorMapHeader.BorderStyle = BorderStyles.NoBorder;
        panelColorMapHeader.Controls.Add(labelColorMapTitle);
        panelColorMapHeader.Controls.Add(labelColorMapExpandHint);
        panelColorMapHeader.Controls.Add(btnToggleColorMap);
        panelColorMapHeader.Location = new Point(20, 124);
        panelColorMapHeader.Margin = new Padding(4, 2, 4, 2);
        panelColorMapHeader.Name = "panelColorMapHeader";
        panelColorMapHeader.Size = new Size(700, 32);
        panelColorMapHeader.TabIndex = 3;
        //
        // labelColorMapTitle
        //
        labelColorMapTitle.Appearance.Font = new Font("Segoe UI Semibold", 10F);
        labelColorMapTitle.Appearance.Options.UseFont = true;
        labelColorMapTitle.Location = new Point(0, 6);
        labelColorMapTitle.Margin = new Padding(4, 2, 4, 2);
        labelColorMapTitle.Name = "labelColorMapTitle";
        labelColorMapTitle.Size = new Size(131, 23);
        labelColorMapTitle.TabIndex = 0;
        labelColorMapTitle.Text = "Color Map Editor";
        //
        // labelColorMapExpandHint
        //
        labelColorMapExpandHint.Appearance.Font = new Font("Segoe UI", 8F);
        labelColorMapExpandHint.Appearance.Options.UseFont = true;
        labelColorMapExpandHint.Location = new Point(140, 9);
        labelColorMapExpandHint.Margin = new Padding(4, 2, 4, 2);
        labelColorMapExpandHint.Name = "labelColorMapExpandHint";
        labelColorMapExpandHint.Size = new Size(89, 17);
        labelColorMapExpandHint.TabIndex = 1;
        labelColorMapExpandHint.Text = "Click to expand";
        //
        // btnToggleColorMap
        //
        btnToggleColorMap.Appearance.Font = new Font("Segoe UI", 9F);
        btnToggleColorMap.Appearance.Options.UseFont = true;
        btnToggleColorMap.Location = new Point(660, 2);
        btnToggleColorMap.Margin = new Padding(4, 2, 4, 2);
        btnToggleColorMap.Name = "btnToggleColorMap";
        btnToggleColorMap.Size = new Size(31, 28);
        btnToggleColorMap.TabIndex = 2;
        btnToggleColorMap.Text = "▼";
        //
        // panelColorMapBody
        //
        panelColorMapBody.BorderStyle = BorderStyles.NoBorder;
        panelColorMapBody.Controls.Add(gradientEditor);
        panelColorMapBody.Controls.Add(panelSchemeRow);
        panelColorMapBody.Location = new Point(20, 164);
        panelColorMapBody.Margin = new Padding(4, 2, 4, 2);
        panelColorMapBody.Name = "panelColorMapBody";
        panelColorMapBody.Size = new Size(700, ColorMapBodyHeight);
        panelColorMapBody.TabIndex = 4;
        panelColorMapBody.Visible = false;
        //
        // gradientEditor
        //
        gradientEditor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        gradientEditor.AvgMM = null;
        gradientEditor.Location = new Point(0, 0);
        gradientEditor.Margin = new Padding(4, 2, 4, 2);
        gradientEditor.MaxRadiusMM = null;
        gradientEditor.MinRadiusMM = null;
        gradientEditor.Name = "gradientEditor";
        gradientEditor.Size = new Size(700, 188);
        gradientEditor.TabIndex = 0;
        //
        // panelSchemeRow
        //
        panelSchemeRow.BorderStyle = BorderStyles.NoBorder;
        panelSchemeRow.Controls.Add(labelColorScheme);
        panelSchemeRow.Controls.Add(comboColorScheme);
        panelSchemeRow.Controls.Add(btnSaveScheme);
        panelSchemeRow.Controls.Add(btnDeleteScheme);
        panelSchemeRow.Location = new Point(-16, 238);
        panelSchemeRow.Margin = new Padding(4, 2, 4, 2);
        panelSchemeRow.Name = "panelSchemeRow";
        panelSchemeRow.Size = new Size(708, 46);
        panelSchemeRow.TabIndex = 1;
        //
        // labelColorScheme
        //
        labelColorScheme.Appearance.Font = new Font("Segoe UI", 9F);
        labelColorScheme.Appearance.Options.UseFont = true;
        labelColorScheme.Location = new Point(16, 15);
        labelColorScheme.Margin = new Padding(4, 2, 4, 2);
        labelColorScheme.Name = "labelColorScheme";
        labelColorScheme.Size = new Size(90, 20);
        labelColorScheme.TabIndex = 0;
        labelColorScheme.Text = "Color scheme";
        //
        // comboColorScheme
        //
        comboColorScheme.Location = new Point(114, 8);
        comboColorScheme.Margin = new Padding(4, 2, 4, 2);
        comboColorScheme.Name = "comboColorScheme";
        comboColorScheme.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
        comboColorScheme.Size = new Size(254, 22);
        comboColorScheme.TabIndex = 1;
        //
        // btnSaveScheme
        //
        btnSaveScheme.Appearance.Font = new Font("Segoe UI", 10F);
        btnSaveScheme.Appearance.Options.UseFont = true;
        btnSaveScheme.Location = new Point(376, 9);
        btnSaveScheme.Margin = new Padding(4, 2, 4, 2);
        btnSaveScheme.Name = "btnSaveScheme";
        btnSaveScheme.Size = new Size(36, 28);
        btnSaveScheme.TabIndex = 2;
        btnSaveScheme.Text = "✔";
        btnSaveScheme.ToolTip = "Save current gradient as a named scheme";
        //
        // btnDeleteScheme
        //
        btnDeleteScheme.Appearance.Font = new Font("Segoe UI", 10F);
        btnDeleteScheme.Appearance.Options.UseFont = true;
        btnDeleteScheme.Location = new Point(417, 9);
        btnDeleteScheme.Margin = new Padding(4, 2, 4, 2);
        btnDeleteScheme.Name = "btnDeleteScheme";
        btnDeleteScheme.Size = new Size(36, 28);
        btnDeleteScheme.TabIndex = 3;
        btnDeleteScheme.Text = "✕";
        btnDeleteScheme.ToolTip = "Delete selected scheme";
        //
        // labelGridOpacity
        //
        labelGridOpacity.Appearance.Font = new Font("Segoe UI", 9F);
        labelGridOpacity.Appearance.Options.UseFont = true;
        labelGridOpacity.Location = new Point(20, 487);
        labelGridOpacity.Margin = new Padding(4, 2, 4, 2);
        labelGridOpacity.Name = "labelGridOpacity";
        labelGridOpacity.Size = new Size(83, 20);
        labelGridOpacity.TabIndex = 5;
        labelGridOpacity.Text = "Grid Opacity";
        //
        // trackGridOpacity
        //
        trackGridOpacity.EditValue = null;
        trackGridOpacity.Location = new Point(20, 511);
        trackGridOpacity.Margin = new Padding(4, 2, 4, 2);
        trackGridOpacity.Name = "trackGridOpacity";
        trackGridOpacity.Properties.LargeChange = 10;
        trackGridOpacity.Properties.Maximum = 100;
        trackGridOpacity.Properties.ShowValueToolTip = true;
        trackGridOpacity.Properties.TickFrequency = 50;
        trackGridOpacity.Size = new Size(330, 56);
        trackGridOpacity.TabIndex = 6;
        //
        // lblOpacity0
        //
        lblOpacity0.Location = new Point(0, 0);
        lblOpacity0.Margin = new Padding(4, 2, 4, 2);
        lblOpacity0.Name = "lblOpacity0";
        lblOpacity0.Size = new Size(0, 16);
        lblOpacity0.TabIndex = 7;
        //
        // lblOpacity50
        //
        lblOpacity50.Location = new Point(0, 0);
        lblOpacity50.Margin = new Padding(4, 2, 4, 2);
        lblOpacity50.Name = "lblOpacity50";
        lblOpacity50.Size = new Size(0, 16);
        lblOpacity50.TabIndex = 8;
        //
        // lblOpacity100
        //
        lblOpacity100.Location = new Point(0, 0);
        lblOpacity100.Margin = new Padding(4, 2, 4, 2);
        lblOpacity100.Name = "lblOpacity100";
        lblOpacity100.Size = new Size(0, 16);
        lblOpacity100.TabIndex = 9;
        //
        // labelLineThickness
        //
        labelLineThickness.Appearance.Font = new Font("Segoe UI", 9F);
        labelLineThickness.Appearance.Options.UseFont = true;
        labelLineThickness.Location = new Point(380, 484);
        labelLineThickness.Margin = new Padding(4, 2, 4, 2);
        labelLineThickness.Name = "labelLineThickness";
        labelLineThickness.Size = new Size(93, 20);
        labelLineThickness.TabIndex = 10;
        labelLineThickness.Text = "Line Thickness";
        //
        // trackLineThickness
        //
        trackLineThickness.EditValue = null;
        trackLineThickness.Location = new Point(380, 511);
        trackLineThickness.Margin = new Padding(4, 2, 4, 2);
        trackLineThickness.Name = "trackLineThickness";
        trackLineThickness.Properties.LargeChange = 1;
        trackLineThickness.Properties.Maximum = 2;
        trackLineThickness.Size = new Size(340, 56);
        trackLineThickness.TabIndex = 12;
        //
        // lblThicknessThin
        //
        lblThicknessThin.Location = new Point(0, 0);
        lblThicknessThin.Margin = new Padding(4, 2, 4, 2);
        lblThicknessThin.Name = "lblThicknessThin";
        lblThicknessThin.Size = new Size(0, 16);
        lblThicknessThin.TabIndex = 13;
        //
        // lblThicknessMedium
        //
        lblThicknessMedium.Location = new Point(0, 0);
        lblThicknessMedium.Margin = new Padding(4, 2, 4, 2);
        lblThicknessMedium.Name = "lblThicknessMedium";
        lblThicknessMedium.Size = new Size(0, 16);
        lblThicknessMedium.TabIndex = 14;
        //
        // lblThicknessThick
        //
        lblThicknessThick.Location = new Point(0, 0);
        lblThicknessThick.Margin = new Padding(4, 2, 4, 2);
        lblThicknessThick.Name = "lblThicknessThick";
        lblThicknessThick.Size = new Size(0, 16);
        lblThicknessThick.TabIndex = 15;
        //
        // panelDarkModeRow
        //
        panelDarkModeRow.BorderStyle = BorderStyles.NoBorder;
        panelDarkModeRow.Controls.Add(labelDarkModeIcon);
        panelDarkModeRow.Controls.Add(labelDarkMode);
        panelDarkModeRow.Controls.Add(labelDarkModeHint);
        panelDarkModeRow.Controls.Add(toggleDarkMode);
        panelDarkModeRow.Location = new Point(20, 60);
        panelDarkModeRow.Margin = new Padding(4, 2, 4, 2);
        panelDarkModeRow.Name = "panelDarkModeRow";
        panelDarkModeRow.Size = new Size(700, 50);
        panelDarkModeRow.TabIndex = 2;
        //
        // labelDarkModeIcon
        //
        labelDarkModeIcon.Appearance.Font = new Font("Segoe UI", 14F);
        labelDarkModeIcon.Appearance.Options.UseFont = true;
        labelDarkModeIcon.Location = new Point(0, 6);
        labelDarkModeIcon.Margin = new Padding(4, 2, 4, 2);
        labelDarkModeIcon.Name = "labelDarkModeIcon";
        labelDarkModeIcon.Size = new Size(33, 32);
        labelDarkModeIcon.TabIndex = 0;
        labelDarkModeIcon.Text = "🌙";
        //
        // labelDarkMode
        //
        labelDarkMode.Appearance.Font = new Font("Segoe UI", 10F);
        labelDarkMode.Appearance.Options.UseFont = true;
        labelDarkMode.AutoSizeMode = LabelAutoSizeMode.None;
        labelDarkMode.Location = new Point(30, 4);
        labelDarkMode.Margin = new Padding(4, 2, 4, 2);
        labelDarkMode.Name = "labelDarkMode";
        labelDarkMode.Size = new Size(120, 23);
        labelDarkMode.TabIndex = 1;
        labelDarkMode.Text = "Dark Mode";
        //
        // labelDarkModeHint
        //
        labelDarkModeHint.Appearance.Font = new Font("Segoe UI", 8F);
        labelDarkModeHint.Appearance.Options.UseFont = true;
        labelDarkModeHint.AutoSizeMode = LabelAutoSizeMode.None;
        labelDarkModeHint.Location = new Point(30, 26);
        labelDarkModeHint.Margin = new Padding(4, 2, 4, 2);
        labelDarkModeHint.Name = "labelDarkModeHint";
        labelDarkModeHint.Size = new Size(300, 17);
        labelDarkModeHint.TabIndex = 2;
        labelDarkModeHint.Text = "Enables dark theme for the entire Spiral Laser UI";
        //
        // toggleDarkMode
        //
        toggleDarkMode.Location = new Point(360, 19);
        toggleDarkMode.Margin = new Padding(4, 2, 4, 2);
        toggleDarkMode.Name = "toggleDarkMode";
        toggleDarkMode.Properties.OffText = "Off";
        toggleDarkMode.Properties.OnText = "On";
        toggleDarkMode.Size = new Size(120, 24);
        toggleDarkMode.TabIndex = 3;
        //
        // panelCameraCard
        //
        panelCameraCard.BorderStyle = BorderStyles.Simple;
        panelCameraCard.Controls.Add(labelCameraTitle);
        panelCameraCard.Controls.Add(separatorCamera);
        panelCameraCard.Controls.Add(labelCameraModel);
        panelCameraCard.Controls.Add(comboCameraModel);
        panelCameraCard.Controls.Add(labelCameraModelHint);
        panelCameraCard.Controls.Add(labelHdmiEthernetHint);
        panelCameraCard.Controls.Add(labelNetworkInterface);
        panelCameraCard.Controls.Add(comboNetworkInterface);
        panelCameraCard.Controls.Add(labelNetworkInterfaceHint);
        panelCameraCard.Controls.Add(labelEnableCalibration);
        panelCameraCard.Controls.Add(labelEnableCalibrationHint);
        panelCameraCard.Controls.Add(toggleCalibration);
        panelCameraCard.Controls.Add(labelEnableMqttAutoTrigger);
        panelCameraCard.Controls.Add(labelAutoProcessAfterRecording);
        panelCameraCard.Controls.Add(labelAutoProcessAfterRecordingHint);
        panelCameraCard.Controls.Add(labelHdmiEthernetSwitch);
        panelCameraCard.Controls.Add(labelMqttAutoTriggerHint);
        panelCameraCard.Controls.Add(toggleMqttAutoTrigger);
        panelCameraCard.Controls.Add(toggleAutoProcessAfterRecording);
        panelCameraCard.Controls.Add(toggleHdmiEthernetSwitch);
        panelCameraCard.Location = new Point(30, 68);
        panelCameraCard.Margin = new Padding(0, 0, 0, 16);
        panelCameraCard.Name = "panelCameraCard";
        panelCameraCard.Padding = new Padding(20, 16, 20, 16);
        panelCameraCard.Size = new Size(772, 500);
        panelCameraCard.TabIndex = 1;
        //
        // labelCameraTitle
        //
        labelCameraTitle.Appearance.Font = new Font("Segoe UI Semibold", 12F);
        labelCameraTitle.Appearance.Options.UseFont = true;
        labelCameraTitle.AutoSizeMode = LabelAutoSizeMode.Horizontal;
        labelCameraTitle.Location = new Point(20, 16);
        labelCameraTitle.Margin = new Padding(4, 2, 4, 2);
        labelCameraTitle.Name = "labelCameraTitle";
        labelCameraTitle.Size = new Size(187, 28);
        labelCameraTitle.TabIndex = 0;
        labelCameraTitle.Text = "📷  Camera Settings";
        //
        // separatorCamera
        //
        separatorCamera.Location = new Point(20, 48);
        separatorCamera.Margin = new Padding(4, 2, 4, 2);
        separatorCamera.Name = "separatorCamera";
        separatorCamera.Size = new Size(700, 2);
        separatorCamera.TabIndex = 1;
        //
        // labelCameraModel
        //
        labelCameraModel.Appearance.Font = new Font("Segoe UI", 9F);
        labelCameraModel.Appearance.Options.UseFont = true;
        labelCameraModel.Location = new Point(20, 64);
        labelCameraModel.Margin = new Padding(4, 2, 4, 2);
        labelCameraModel.Name = "labelCameraModel";
        labelCameraModel.Size = new Size(98, 20);
        labelCameraModel.TabIndex = 2;
        labelCameraModel.Text = "Camera Model";
        //
        // comboCameraModel
        //
        comboCameraModel.Location = new Point(20, 86);
        comboCameraModel.Margin = new Padding(4, 2, 4, 2);
        comboCameraModel.Name = "comboCameraModel";
        comboCameraModel.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
        comboCameraModel.Size = new Size(300, 22);
        comboCameraModel.TabIndex = 3;
        //
        // labelCameraModelHint
        //
        labelCameraModelHint.Appearance.Font = new Font("Segoe UI", 8F);
        labelCameraModelHint.Appearance.Options.UseFont = true;
        labelCameraModelHint.AutoSizeMode = LabelAutoSizeMode.Vertical;
        labelCameraModelHint.Location = new Point(20, 129);
        labelCameraModelHint.Margin = new Padding(4, 2, 4, 2);
        labelCameraModelHint.Name = "labelCameraModelHint";
        labelCameraModelHint.Size = new Size(300, 17);
        labelCameraModelHint.TabIndex = 4;
        labelCameraModelHint.Text = "Select the camera model used for measurements";
        //
        // labelNetworkInterface
        //
        labelNetworkInterface.Appearance.Font = new Font("Segoe UI", 9F);
        labelNetworkInterface.Appearance.Options.UseFont = true;
        labelNetworkInterface.Location = new Point(20, 170);
        labelNetworkInterface.Margin = new Padding(4, 2, 4, 2);
        labelNetworkInterface.Name = "labelNetworkInterface";
        labelNetworkInterface.AutoSizeMode = LabelAutoSizeMode.Default;
        labelNetworkInterface.Size = new Size(120, 20);
        labelNetworkInterface.TabIndex = 6;
        labelNetworkInterface.Text = "Network Interface";
        //
        // comboNetworkInterface
        //
        comboNetworkInterface.Location = new Point(20, 192);
        comboNetworkInterface.Margin = new Padding(4, 2, 4, 2);
        comboNetworkInterface.Name = "comboNetworkInterface";
        comboNetworkInterface.AutoSize = true;
        comboNetworkInterface.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
        comboNetworkInterface.Size = new Size(300, 22);
        comboNetworkInterface.TabIndex = 7;
        //
        // labelNetworkInterfaceHint
        //
        labelNetworkInterfaceHint.Appearance.Font = new Font("Segoe UI", 8F);
        labelNetworkInterfaceHint.Appearance.Options.UseFont = true;
        labelNetworkInterfaceHint.AutoSizeMode = LabelAutoSizeMode.Vertical;
        labelNetworkInterfaceHint.Location = new Point(20, 228);
        labelNetworkInterfaceHint.Margin = new Padding(4, 2, 4, 2);
        labelNetworkInterfaceHint.Name = "labelNetworkInterfaceHint";
        labelNetworkInterfaceHint.Size = new Size(300, 17);
        labelNetworkInterfaceHint.TabIndex = 8;
        labelNetworkInterfaceHint.Text = "Select 'Auto' to automatically detect the interface, or choose a specific interface";
        //
        // labelEnableCalibration
        //
        labelEnableCalibration.Appearance.Font = new Font("Segoe UI", 9.5F);
        labelEnableCalibration.Appearance.Options.UseFont = true;
        labelEnableCalibration.Location = new Point(380, 62);
        labelEnableCalibration.Margin = new Padding(4, 2, 4, 2);
        labelEnableCalibration.Name = "labelEnableCalibration";
        labelEnableCalibration.Size = new Size(184, 21);
        labelEnableCalibration.TabIndex = 5;
        labelEnableCalibration.Text = "Enable Camera Calibration";
        //
        // labelEnableCalibrationHint
        //
        labelEnableCalibrationHint.Appearance.Font = new Font("Segoe UI", 8F);
        labelEnableCalibrationHint.Appearance.Options.UseFont = true;
        labelEnableCalibrationHint.AutoSizeMode = LabelAutoSizeMode.Vertical;
        labelEnableCalibrationHint.Location = new Point(380, 86);
        labelEnableCalibrationHint.Margin = new Padding(4, 2, 4, 2);
        labelEnableCalibrationHint.Name = "labelEnableCalibrationHint";
        labelEnableCalibrationHint.Size = new Size(255, 52);
        labelEnableCalibrationHint.TabIndex = 6;
        labelEnableCalibrationHint.Text = "Apply calibration parameters to measurements";
        //
        // toggleCalibration
        //
        toggleCalibration.Location = new Point(641, 63);
        toggleCalibration.Margin = new Padding(4, 2, 4, 2);
        toggleCalibration.Name = "toggleCalibration";
        toggleCalibration.Properties.OffText = "Off";
        toggleCalibration.Properties.OnText = "On";
        toggleCalibration.Size = new Size(79, 24);
        toggleCalibration.TabIndex = 7;
        //
        // labelEnableMqttAutoTrigger
        //
        labelEnableMqttAutoTrigger.Appearance.Font = new Font("Segoe UI", 9.5F);
        labelEnableMqttAutoTrigger.Appearance.Options.UseFont = true;
        labelEnableMqttAutoTrigger.Location = new Point(380, 270);
        labelEnableMqttAutoTrigger.Margin = new Padding(4, 2, 4, 2);
        labelEnableMqttAutoTrigger.Name = "labelEnableMqttAutoTrigger";
        labelEnableMqttAutoTrigger.Size = new Size(184, 21);
        labelEnableMqttAutoTrigger.TabIndex = 11;
        labelEnableMqttAutoTrigger.Text = "Enable MQTT Auto-Trigger";
        //
        // labelAutoProcessAfterRecording
        //
        labelAutoProcessAfterRecording.Appearance.Font = new Font("Segoe UI", 9.5F);
        labelAutoProcessAfterRecording.Appearance.Options.UseFont = true;
        labelAutoProcessAfterRecording.Location = new Point(380, 158);
        labelAutoProcessAfterRecording.Margin = new Padding(4, 2, 4, 2);
        labelAutoProcessAfterRecording.Name = "labelAutoProcessAfterRecording";
        labelAutoProcessAfterRecording.Size = new Size(201, 21);
        labelAutoProcessAfterRecording.TabIndex = 8;
        labelAutoProcessAfterRecording.Text = "Auto Process After Recording";
        //
        // labelAutoProcessAfterRecordingHint
        //
        labelAutoProcessAfterRecordingHint.Appearance.Font = new Font("Segoe UI", 8F);
        labelAutoProcessAfterRecordingHint.Appearance.Options.UseFont = true;
        labelAutoProcessAfterRecordingHint.AutoSizeMode = LabelAutoSizeMode.Vertical;
        labelAutoProcessAfterRecordingHint.Location = new Point(380, 182);
        labelAutoProcessAfterRecordingHint.Margin = new Padding(4, 2, 4, 2);
        labelAutoProcessAfterRecordingHint.Name = "labelAutoProcessAfterRecordingHint";
        labelAutoProcessAfterRecordingHint.Size = new Size(255, 68);
        labelAutoProcessAfterRecordingHint.TabIndex = 9;
        labelAutoProcessAfterRecordingHint.Text = "Automatically start processing after recording stops";
        //
        // labelHdmiEthernetSwitch
        //
        labelHdmiEthernetSwitch.Appearance.Font = new Font("Segoe UI", 9.5F);
        labelHdmiEthernetSwitch.Appearance.Options.UseFont = true;
        labelHdmiEthernetSwitch.Location = new Point(380, 354);
        labelHdmiEthernetSwitch.Margin = new Padding(4, 2, 4, 2);
        labelHdmiEthernetSwitch.Name = "labelHdmiEthernetSwitch";
        labelHdmiEthernetSwitch.Size = new Size(184, 21);
        labelHdmiEthernetSwitch.AutoSizeMode = LabelAutoSizeMode.Horizontal;
        labelHdmiEthernetSwitch.TabIndex = 14;
        labelHdmiEthernetSwitch.Text = "Switches the video recording source";
        //
        // labelMqttAutoTriggerHint
        //
        labelMqttAutoTriggerHint.Appearance.Font = new Font("Segoe UI", 8F);
        labelMqttAutoTriggerHint.Appearance.Options.UseFont = true;
        labelMqttAutoTriggerHint.AutoSizeMode = LabelAutoSizeMode.Vertical;
        labelMqttAutoTriggerHint.Location = new Point(380, 294);
        labelMqttAutoTriggerHint.Margin = new Padding(4, 2, 4, 2);
        labelMqttAutoTriggerHint.Name = "labelMqttAutoTriggerHint";
        labelMqttAutoTriggerHint.Size = new Size(255, 40);
        labelMqttAutoTriggerHint.TabIndex = 12;
        labelMqttAutoTriggerHint.Text = "Auto start/pause/stop from device signals";
        //
        // labelHdmiEthernetHint
        //
        labelHdmiEthernetHint.Appearance.Font = new Font("Segoe UI", 8F);
        labelHdmiEthernetHint.Appearance.Options.UseFont = true;
        labelHdmiEthernetHint.AutoSizeMode = LabelAutoSizeMode.Vertical;
        labelHdmiEthernetHint.Location = new Point(380, 378);
        labelHdmiEthernetHint.Margin = new Padding(4, 2, 4, 2);
        labelHdmiEthernetHint.Name = "labelHdmiEthernetHint";
        labelHdmiEthernetHint.Size = new Size(255, 52);
        labelHdmiEthernetHint.TabIndex = 15;
        labelHdmiEthernetHint.Text = "Changes the connection type used for video recording";
        //
        // toggleMqttAutoTrigger
        //
        toggleMqttAutoTrigger.Location = new Point(641, 271);
        toggleMqttAutoTrigger.Margin = new Padding(4, 2, 4, 2);
        toggleMqttAutoTrigger.Name = "toggleMqttAutoTrigger";
        toggleMqttAutoTrigger.Properties.OffText = "Off";
        toggleMqttAutoTrigger.Properties.OnText = "On";
        toggleMqttAutoTrigger.Size = new Size(79, 24);
        toggleMqttAutoTrigger.TabIndex = 13;
        //
        // toggleAutoProcessAfterRecording
        //
        toggleAutoProcessAfterRecording.Location = new Point(641, 159);
        toggleAutoProcessAfterRecording.Margin = new Padding(4, 2, 4, 2);
        toggleAutoProcessAfterRecording.Name = "toggleAutoProcessAfterRecording";
        toggleAutoProcessAfterRecording.Properties.OffText = "Off";
        toggleAutoProcessAfterRecording.Properties.OnText = "On";
        toggleAutoProcessAfterRecording.Size = new Size(79, 24);
        toggleAutoProcessAfterRecording.TabIndex = 10;
        //
        // toggleHdmiEthernetSwitch
        //
        toggleHdmiEthernetSwitch.Location = new Point(641, 355);
        toggleHdmiEthernetSwitch.Margin = new Padding(4, 2, 4, 2);
        toggleHdmiEthernetSwitch.Name = "toggleHdmiEthernetSwitch";
        toggleHdmiEthernetSwitch.Properties.OffText = "Ethernet";
        toggleHdmiEthernetSwitch.Properties.OnText = "Hdmi";
        toggleHdmiEthernetSwitch.Size = new Size(120, 24);
        toggleHdmiEthernetSwitch.TabIndex = 16;
        //
        // panelHeader
        //
        panelHeader.BorderStyle = BorderStyles.NoBorder;
        panelHeader.Controls.Add(btnClose);
        panelHeader.Controls.Add(labelSettingsTitle);
        panelHeader.Dock = DockStyle.Top;
        panelHeader.Location = new Point(30, 0);
        panelHeader.Margin = new Padding(4, 2, 4, 2);
        panelHeader.Name = "panelHeader";
        panelHeader.Padding = new Padding(0, 12, 0, 7);
        panelHeader.Size = new Size(773, 59);
        panelHeader.TabIndex = 2;
        //
        // btnClose
        //
        btnClose.Appearance.Font = new Font("Segoe UI", 11F);
        btnClose.Appearance.Options.UseFont = true;
        btnClose.Dock = DockStyle.Right;
        btnClose.Location = new Point(737, 12);
        btnClose.Margin = new Padding(4, 2, 4, 2);
        btnClose.Name = "btnClose";
        btnClose.TabIndex = 0;
        btnClose.Text = "Close";
        btnClose.AutoSize = true;
        btnClose.MinimumSize = new Size(60, 40);
        btnClose.Size = new Size(60, 40);
        //
        // labelSettingsTitle
        //
        labelSettingsTitle.Appearance.Font = new Font("Segoe UI Semibold", 18F);
        labelSettingsTitle.Appearance.Options.UseFont = true;
        labelSettingsTitle.AutoSizeMode = LabelAutoSizeMode.None;
        labelSettingsTitle.Dock = DockStyle.Left;
        labelSettingsTitle.Location = new Point(0, 12);
        labelSettingsTitle.Margin = new Padding(4, 2, 4, 2);
        labelSettingsTitle.Name = "labelSettingsTitle";
        labelSettingsTitle.Size = new Size(200, 40);
        labelSettingsTitle.TabIndex = 2;
        labelSettingsTitle.Text = "Settings";
        //
        // panelExcludeAreaTemplateCard
        //
        panelExcludeAreaTemplateCard.BorderStyle = BorderStyles.Simple;
        panelExcludeAreaTemplateCard.Controls.Add(labelExcludeAreaTemplateTitle);
        panelExcludeAreaTemplateCard.Controls.Add(separatorExcludeAreaTemplate);
        panelExcludeAreaTemplateCard.Controls.Add(labelExcludeAreaTemplateHint);
        panelExcludeAreaTemplateCard.Controls.Add(excludeAreaTemplateCirclePanel);
        panelExcludeAreaTemplateCard.Controls.Add(labelExcludeAreaTemplateInfo);
        panelExcludeAreaTemplateCard.Controls.Add(btnResetExcludeAreaTemplate);
        panelExcludeAreaTemplateCard.Location = new Point(30, 1010);
        panelExcludeAreaTemplateCard.Margin = new Padding(0, 0, 0, 16);
        panelExcludeAreaTemplateCard.Name = "panelExcludeAreaTemplateCard";
        panelExcludeAreaTemplateCard.Padding = new Padding(20, 16, 20, 16);
        panelExcludeAreaTemplateCard.Size = new Size(772, 440);
        panelExcludeAreaTemplateCard.TabIndex = 3;
        //
        // labelExcludeAreaTemplateTitle
        //
        labelExcludeAreaTemplateTitle.Appearance.Font = new Font("Segoe UI Semibold", 12F);
        labelExcludeAreaTemplateTitle.Appearance.Options.UseFont = true;
        labelExcludeAreaTemplateTitle.AutoSizeMode = LabelAutoSizeMode.Horizontal;
        labelExcludeAreaTemplateTitle.Location = new Point(20, 16);
        labelExcludeAreaTemplateTitle.Name = "labelExcludeAreaTemplateTitle";
        labelExcludeAreaTemplateTitle.Size = new Size(280, 28);
        labelExcludeAreaTemplateTitle.TabIndex = 0;
        labelExcludeAreaTemplateTitle.Text = "🚫  Exclude Area Template";
        //
        // separatorExcludeAreaTemplate
        //
        separatorExcludeAreaTemplate.Location = new Point(20, 48);
        separatorExcludeAreaTemplate.Name = "separatorExcludeAreaTemplate";
        separatorExcludeAreaTemplate.Size = new Size(700, 2);
        separatorExcludeAreaTemplate.TabIndex = 1;
        //
        // labelExcludeAreaTemplateHint
        //
        labelExcludeAreaTemplateHint.Appearance.Font = new Font("Segoe UI", 8.5F);
        labelExcludeAreaTemplateHint.Appearance.Options.UseFont = true;
        labelExcludeAreaTemplateHint.AutoSizeMode = LabelAutoSizeMode.Vertical;
        labelExcludeAreaTemplateHint.Location = new Point(20, 58);
        labelExcludeAreaTemplateHint.Name = "labelExcludeAreaTemplateHint";
        labelExcludeAreaTemplateHint.Size = new Size(700, 34);
        labelExcludeAreaTemplateHint.TabIndex = 2;
        labelExcludeAreaTemplateHint.Text = "Draw an angle range to exclude from every new measurement. The selected area will be pre-applied as smoothing-config.json when a new measurement is created.";
        //
        // excludeAreaTemplateCirclePanel
        //
        excludeAreaTemplateCirclePanel.Appearance.BackColor = Color.Black;
        excludeAreaTemplateCirclePanel.Appearance.Options.UseBackColor = true;
        excludeAreaTemplateCirclePanel.BorderStyle = BorderStyles.NoBorder;
        excludeAreaTemplateCirclePanel.Location = new Point(20, 100);
        excludeAreaTemplateCirclePanel.Name = "excludeAreaTemplateCirclePanel";
        excludeAreaTemplateCirclePanel.Size = new Size(400, 300);
        excludeAreaTemplateCirclePanel.TabIndex = 3;
        //
        // labelExcludeAreaTemplateInfo
        //
        labelExcludeAreaTemplateInfo.Appearance.Font = new Font("Segoe UI", 9F);
        labelExcludeAreaTemplateInfo.Appearance.Options.UseFont = true;
        labelExcludeAreaTemplateInfo.AutoSizeMode = LabelAutoSizeMode.Horizontal;
        labelExcludeAreaTemplateInfo.Location = new Point(20, 410);
        labelExcludeAreaTemplateInfo.Name = "labelExcludeAreaTemplateInfo";
        labelExcludeAreaTemplateInfo.Size = new Size(10, 16);
        labelExcludeAreaTemplateInfo.TabIndex = 4;
        labelExcludeAreaTemplateInfo.Text = string.Empty;
        labelExcludeAreaTemplateInfo.Visible = false;
        //
        // btnResetExcludeAreaTemplate
        //
        btnResetExcludeAreaTemplate.Appearance.Font = new Font("Segoe UI", 9F);
        btnResetExcludeAreaTemplate.Appearance.Options.UseFont = true;
        btnResetExcludeAreaTemplate.AutoSize = true;
        btnResetExcludeAreaTemplate.Location = new Point(440, 100);
        btnResetExcludeAreaTemplate.MinimumSize = new Size(80, 28);
        btnResetExcludeAreaTemplate.Name = "btnResetExcludeAreaTemplate";
        btnResetExcludeAreaTemplate.Size = new Size(80, 28);
        btnResetExcludeAreaTemplate.TabIndex = 5;
        btnResetExcludeAreaTemplate.Text = "Reset";
        //
        // SettingsTabView
        //
        AccessibleName = "SettingsTabView";
        AutoScaleDimensions = new SizeF(7F, 16F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(scrollableControl);
        Margin = new Padding(4, 2, 4, 2);
        Name = "SettingsTabView";
        Size = new Size(833, 891);
        ((System.ComponentModel.ISupportInitialize)settingsMvvmContext).EndInit();
        scrollableControl.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)panelVisualizationCard).EndInit();
        panelVisualizationCard.ResumeLayout(false);
        panelVisualizationCard.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)separatorVisualization).EndInit();
        ((System.ComponentModel.ISupportInitialize)panelColorMapHeader).EndInit();
        panelColorMapHeader.ResumeLayout(false);
        panelColorMapHeader.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)panelColorMapBody).EndInit();
        panelColorMapBody.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)panelSchemeRow).EndInit();
        panelSchemeRow.ResumeLayout(false);
        panelSchemeRow.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)comboColorScheme.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)trackGridOpacity.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)trackGridOpacity).EndInit();
        ((System.ComponentModel.ISupportInitialize)trackLineThickness.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)trackLineThickness).EndInit();
        ((System.ComponentModel.ISupportInitialize)panelDarkModeRow).EndInit();
        panelDarkModeRow.ResumeLayout(false);
        panelDarkModeRow.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)toggleDarkMode.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)panelCameraCard).EndInit();
        panelCameraCard.ResumeLayout(false);
        panelCameraCard.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)separatorCamera).EndInit();
        ((System.ComponentModel.ISupportInitialize)comboCameraModel.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)comboNetworkInterface.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)toggleCalibration.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)toggleMqttAutoTrigger.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)toggleAutoProcessAfterRecording.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)toggleHdmiEthernetSwitch.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)panelHeader).EndInit();
        panelHeader.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)panelExcludeAreaTemplateCard).EndInit();
        panelExcludeAreaTemplateCard.ResumeLayout(false);
        panelExcludeAreaTemplateCard.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)separatorExcludeAreaTemplate).EndInit();
        ((System.ComponentModel.ISupportInitialize)excludeAreaTemplateCirclePanel).EndInit();
        ResumeLayout(false);
    }

    /// <summary>
    /// Turns auto-size off and gives the label a fixed width and 16 px height, so the horizontal
    /// alignment applies across that width. It also sets the text, location and a 7.5 pt font.
    /// </summary>
    private static void ConfigureTickLabel(LabelControl lbl, string text, Point location, int width, DevExpress.Utils.HorzAlignment hAlign)
    {
        lbl.Text = text;
        lbl.AutoSizeMode = LabelAutoSizeMode.None;
        lbl.Size = new Size(width, 16);
        lbl.Location = location;
        lbl.Appearance.Font = new Font("Segoe UI", 7.5f);
        lbl.Appearance.TextOptions.HAlignment = hAlign;
        lbl.Appearance.Options.UseFont = true;
    }

}

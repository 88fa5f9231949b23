/*
 * Drives the video tab for one selected measurement and keeps a video player, an ovality chart and
 * a cross-section circle in step. Setting SelectedMeasurement cancels any earlier load, clears the
 * shown values, loads the ignored angles and starts a background load: video path first, then scan
 * rows from the cross file (mapped to ChartData), then the video index. During playback
 * UpdatePositionFromVideoTime turns a time into a distance through the index, binary-searches the
 * nearest scan row and posts the diameter, ovality and distance text to the UI thread. The panel
 * then calls RefreshCrossSection and FindClosestPoint for drawing and hovering. Loads share
 * _scanData, _videoIndex, _currentScanIndex and _resolveVideoCts, and IsSuperseded stops a stale
 * load from undoing a newer one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using LaserScan.Reporting.Engine.Contracts;
using Microsoft.Extensions.Logging;
using ValvaRia.Interfaces;
using ValvaRia.Spirallo2.Features.Report;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;

namespace ValvaRia.Spirallo2.ViewModels;

/// <summary>
/// ViewModel for the Video tab (Feature-04).
/// Manages video player state, source selection (inspection vs laser), position label synchronization,
/// and chart data loading from Cross-Section files.
/// </summary>
[POCOViewModel]
public class VideoTabViewModel
{
    #region CONSTANTS

    private const string CLASS_NAME = "ValvaRia.Spirallo2.ViewModels.VideoTabViewModel";
    /// <summary>
    /// One sample per degree; the per-point arrays hold one extra entry so index 360 closes the
    /// circle at the same angle as index 0.
    /// </summary>
    private const int CIRCLE_POINT_COUNT = 360;
    /// <summary>
    /// Compared squared against the squared distance from the mouse to each displayed point, in the
    /// same coordinates as those points.
    /// </summary>
    private const float HOVER_TOLERANCE = 50f;
	/// <summary>
	/// Placeholder text shown for diameter, ovality and distance until a value is known.
	/// </summary>
	private const string EMPTY_VALUE = "--";

    #endregion

    #region FIELDS

    private readonly ILogger<VideoTabViewModel> _logger;
    private readonly ITranslation _translation;
    private readonly IDispatcherService _dispatcherService;
    private readonly IModelDataProvider _modelDataProvider;
    private readonly ISmoothingConfigProvider _smoothingConfigProvider;
    /// <summary>
    /// Token source of the most recent load; each new load cancels it and replaces it, and
    /// IsSuperseded compares a load's token against the current one.
    /// </summary>
    private CancellationTokenSource _resolveVideoCts;
    private ISpiralloApplicationSettingsProvider _startupSettingsProvider;
    private EventHandler _settingsChangedHandler;
	/// <summary>
	/// Rows from the cross file, read by FindNearestScanIndex as sorted ascending by DistMM; empty
	/// means playback sync does nothing.
	/// </summary>
	private ReportDataPoint[] _scanData = Array.Empty<ReportDataPoint>();
	/// <summary>
	/// An index parsed from an empty string stands for "no index loaded";
	/// UpdatePositionFromVideoTime checks IsEmpty before using it.
	/// </summary>
	private VideoIndexParser _videoIndex = VideoIndexParser.Parse(string.Empty);
    /// <summary>
    /// -1 means no row is shown yet, so the next sync tick always pushes values to the UI.
    /// </summary>
    private int _currentScanIndex = -1;
    #endregion

    #region PROPERTIES

	#region UI Binding Properties

    [BindableProperty]
    public virtual string VideoFeedLabel { get; set; } = string.Empty;

    [BindableProperty]
    public virtual string DistanceLabel { get; set; } = string.Empty;

    [BindableProperty]
    public virtual string DistanceValue { get; set; } = EMPTY_VALUE;

    /// <summary>
    /// Last synced distance in display units, set on every sync tick that finds a scan row, even
    /// when the shown row has not changed.
    /// </summary>
    public double DistanceRawValue { get; set; }

    [BindableProperty]
    public virtual string InspectionVideoText { get; set; } = string.Empty;

    [BindableProperty]
    public virtual string LaserOnlyText { get; set; } = string.Empty;

    /// <summary>
    /// Also picks the direction of the time-to-distance mapping in UpdatePositionFromVideoTime.
    /// </summary>
    public virtual bool InspectionVideoChecked { get; set; }

    /// <summary>
    /// Starts true and is set back to true on every measurement change, so each new selection loads
    /// the laser video and its index.
    /// </summary>
    public virtual bool LaserOnlyChecked { get; set; } = true;

    [BindableProperty]
    public virtual bool InspectionVideoEnabled { get; set; } = true;

    [BindableProperty]
    public virtual string ProgressBarText { get; set; } = "_Loading...";

    /// <summary>
    /// Defaults are replaced with translated text by InitializeTranslation.
    /// </summary>
    public string MissingInspectionVideoCaption { get; private set; } = "_Missing inspection video.";
    public string MissingInspectionVideoMsg { get; private set; } = "_Missing inspection video for this section. Please add new observation in VX with inspection video.";

    [BindableProperty]
    public virtual string FrontalPlaneLabel { get; set; } = string.Empty;

    [BindableProperty]
    public virtual string DiameterLabel { get; set; } = string.Empty;

    [BindableProperty]
    public virtual string DiameterValue { get; set; } = EMPTY_VALUE;

    [BindableProperty]
    public virtual string OvalityLabel { get; set; } = string.Empty;

    [BindableProperty]
    public virtual string OvalityValue { get; set; } = EMPTY_VALUE;

    #endregion

    #region Video Path Resolution Fields

    /// <summary>
    /// The resolved path to the video file for the selected measurement.
    /// </summary>
    public virtual string ResolvedVideoPath { get; set; }

    /// <summary>
    /// Indicates whether the video is available for playback.
    /// </summary>
    public virtual bool IsVideoAvailable { get; set; }

    #endregion

    #region Chart Data Fields

    [BindableProperty]
    public virtual string MhStartName { get; set; } = string.Empty;

    [BindableProperty]
    public virtual string MhEndName { get; set; } = string.Empty;

    [BindableProperty]
    public virtual string ChartTitle { get; set; } = string.Empty;

    [BindableProperty]
    public virtual string SeriesName { get; set; } = string.Empty;

    [BindableProperty]
    public virtual string AxixYTitle { get; set; } = string.Empty;

    [BindableProperty]
    public virtual string AxixXTitle { get; set; } = string.Empty;

    /// <summary>
    /// The chart data points (Distance → Ovality) for the chart control.
    /// </summary>
    public virtual List<OvalityChartDataPoint> ChartData { get; set; } = new();

    #endregion

    /// <summary>
    /// Invoked when the inspection video lookup succeeds but finds no file; a failed lookup does
    /// not call it.
    /// </summary>
    public System.Action InspectionVideoNotAvailableMsg { get; set; }

    #endregion

    #region HOVER FIELDS

    /// <summary>
    /// Rebuilt by RefreshCrossSection and read by FindClosestPoint; null until the first refresh.
    /// </summary>
    public PipeCrossSectionCircle CurrentPipeCrossSection { get; set; }
    /// <summary>
    /// Scan row for the current playback position, set by UpdatePositionFromVideoTime when the
    /// nearest row changes.
    /// </summary>
    public ReportDataPoint CurrentRadiiMM { get; set; }

    /// <summary>
    /// Callback invoked when the chart data changes and measurement selection changes.
    /// </summary>
    public System.Action RefreshPipeOvalityCirclePanel { get; set; }

    /// <summary>
    ///     Find the closest point on the circle to the mouse position and return its value and angle.
    /// </summary>
    public ClosestPointResult FindClosestPoint(float mouseX, float mouseY)
    {
        // Without the display arrays there is nothing to hit-test, so hovering reports no point.
        if (CurrentPipeCrossSection == null || CurrentPipeCrossSection.DisplayedPoints == null ||
            CurrentPipeCrossSection.DisplayedAngles == null || CurrentPipeCrossSection.DisplayedRadius == null)
        {
            return null;
        }

        // Squared distances avoid a square root; with a tolerance of 50 the limit is 2500, so a
        // point at dx 30, dy 40 (2500) still counts.
        var maxDist2 = HOVER_TOLERANCE * HOVER_TOLERANCE;
        var best2 = float.MaxValue;
        var bestIndex = -1;

        for (var i = 0; i < CurrentPipeCrossSection.DisplayedPoints.Length; i++)
        {
            float dx = mouseX - CurrentPipeCrossSection.DisplayedPoints[i].X;
            var dy = mouseY - CurrentPipeCrossSection.DisplayedPoints[i].Y;
            var dist2 = dx * dx + dy * dy;
            // The strict comparison keeps the first of two equally close points.
            if (dist2 <= maxDist2 && dist2 < best2)
            {
                best2 = dist2;
                bestIndex = i;
            }
        }

        if (bestIndex < 0)
        {
            return null;
        }

        // The opposite point is 180 samples away: index 100 pairs with 280, 200 with 20, and 180
        // with 360, the closing point.
        var halfIndex = 180;
        var index180 = bestIndex > halfIndex ? bestIndex - halfIndex : bestIndex + halfIndex;
        // Diameter at the hovered angle is the sum of the two opposite resampled radii, for
        // example 250.1 + 249.7 = 499.8 mm.
        var diameter_mm = CurrentPipeCrossSection.ResampledRadiiMM[bestIndex] + CurrentPipeCrossSection.ResampledRadiiMM[index180];

        // Carries the hovered diameter, the section's average diameter, its ovality, the hovered
        // angle label, the point and its index.
        return new ClosestPointResult(
            ParseFloatToMmOrInStrText(diameter_mm),
            ParseFloatToMmOrInStrText(CurrentPipeCrossSection.DiameterAvgMM),
            ParseFloatToPercentStrText(CurrentPipeCrossSection.OvalityPC),
            ParseIntToDegreeStrText(CurrentPipeCrossSection.DisplayedAngles[bestIndex]),
            CurrentPipeCrossSection.DisplayedPoints[bestIndex],
            bestIndex);
    }

    /// <summary>
    /// Writes the section's average diameter and ovality, not the diameter at the hovered angle;
    /// result must not be null.
    /// </summary>
    public void OnHoverPointChanged(ClosestPointResult result)
    {
        DiameterValue = result.DiameterAvgText;
        OvalityValue = result.OvalityText;
    }

    #endregion

	#region EXCLUDE AREA PROPERTIES

    /// <summary>
    /// Turned off each time ignored angles are loaded for a measurement.
    /// </summary>
    [BindableProperty]
    public virtual bool ExcludeAreaModeEnabled { get; set; }

    [BindableProperty]
    public virtual bool HasIgnoredAngles { get; set; }

    [BindableProperty]
    public virtual List<AngularRange> IgnoredAngles { get; set; } = new();

    /// <summary>
    /// Lets the view redraw excluded areas after IgnoredAngles changes.
    /// </summary>
    public System.Action RefreshExcludedAreasVisualization { get; set; }

	/// <summary>
	/// ShowHideVideoPlayerLoadingState sets this and EnableControl together, always to opposite
	/// values.
	/// </summary>
	[BindableProperty]
    public virtual bool ShowProgressBarOnVideoPlayer { get; set; }

    [BindableProperty]
    public virtual bool EnableControl { get; set; }

    #region MEASUREMENT SELECTION

    /// <summary>
    /// Changing it runs OnSelectedMeasurementChanged, which starts a new load.
    /// </summary>
    public virtual Measurement SelectedMeasurement { get; set; }

    #endregion

    #endregion

    #region CONSTRUCTORS

    /// <summary>
    /// Leaves every dependency null; UpdateAxisXTitle returns early when the translation service is
    /// missing.
    /// </summary>
    public VideoTabViewModel() { }

    public VideoTabViewModel(ILogger<VideoTabViewModel> logger,
        ITranslation translation,
        IModelDataProvider modelDataProvider,
        IDispatcherService dispatcherService,
        ISpiralloApplicationSettingsProvider startupSettingsProvider,
        ISmoothingConfigProvider smoothingConfigProvider = null)
    {
        _logger = logger;
        // Translation, dispatcher and settings provider are required; logger, model data provider
        // and smoothing provider may be null and each use of them checks first.
        _translation = translation ?? throw new ArgumentNullException(nameof(translation));
        _modelDataProvider = modelDataProvider;
        _dispatcherService = dispatcherService ?? throw new ArgumentNullException(nameof(dispatcherService));
        _startupSettingsProvider = startupSettingsProvider ?? throw new ArgumentNullException(nameof(startupSettingsProvider));
        _smoothingConfigProvider = smoothingConfigProvider;

        var spiralloApplicationSettings = _startupSettingsProvider.SpiralloApplicationSettings;
        // Null names become empty strings; InitializeTranslation below builds the axis title from
        // them.
        MhStartName = spiralloApplicationSettings.MhStartName ?? string.Empty;
        MhEndName = spiralloApplicationSettings.MhEndName ?? string.Empty;

        // Subscribe to application settings changes
        _settingsChangedHandler = OnSpiralloApplicationSettingsChanged;
        // The handler is kept in a field so OnDestroy can remove the same delegate; while
        // subscribed, the provider holds a reference to this view model.
        _startupSettingsProvider.SpiralloApplicationSettingsChanged += _settingsChangedHandler;

        InitializeTranslation();
    }

    public void OnDestroy()
    {
        // Unsubscribe from events
        if (_startupSettingsProvider != null)
        {
            // Removes the settings subscription made in the constructor.
            _startupSettingsProvider.SpiralloApplicationSettingsChanged -= _settingsChangedHandler;
        }
    }

    #endregion

    #region EVENT HANDLERS

    /// <summary>
    /// Names are copied as they are, including null, which UpdateAxisXTitle treats like blank; the
    /// title is rebuilt in any case because the unit may have changed.
    /// </summary>
    private void OnSpiralloApplicationSettingsChanged(object sender, EventArgs e)
    {
        var settings = _startupSettingsProvider?.SpiralloApplicationSettings;
        if (settings != null)
        {
            MhStartName = settings.MhStartName;
            MhEndName = settings.MhEndName;
        }

        UpdateAxisXTitle();
    }

    #endregion

    #region TRANSLATION

    /// <summary>
    /// Check if the user is using metric or imperial system base the Spirallo Application Settings.
    /// </summary>
    private bool IsImperial()
    {
        // Only the exact unit "ft" is imperial; any other value, or missing settings, gives
        // metric.
        return _startupSettingsProvider?.SpiralloApplicationSettings?.Unit == "ft";
    }

    /// <summary>
    /// Each Txt call takes the class name, a key and the fallback text; the two Msg calls give the
    /// dialog text used for a missing inspection video.
    /// </summary>
    private void InitializeTranslation()
    {
        VideoFeedLabel = _translation.Txt(CLASS_NAME, "TxtVideoFeed", "Video Feed");
        DistanceLabel = _translation.Txt(CLASS_NAME, "TxtDistance", "Distance:");
        InspectionVideoText = _translation.Txt(CLASS_NAME, "TxtInspectionVideo", "Inspection Video");
        LaserOnlyText = _translation.Txt(CLASS_NAME, "TxtLaserOnly", "Laser Only");
        FrontalPlaneLabel = _translation.Txt(CLASS_NAME, "TxtFrontalPlane", "Frontal Plane (Cross-Section)");
        DiameterLabel = _translation.Txt(CLASS_NAME, "TxtDiameter", "Diameter:");
        OvalityLabel = _translation.Txt(CLASS_NAME, "TxtOvality", "Ovality:");
        ChartTitle = _translation.Txt(CLASS_NAME, "TxtChartTitle", "Ovality Profile");
        SeriesName = _translation.Txt(CLASS_NAME, "TxtSeriesName", "Ovality");
        AxixYTitle = _translation.Txt(CLASS_NAME, "TxtAxisY", "Ovality [%]");
        ProgressBarText = _translation.Txt(CLASS_NAME, "TxtProgressBar", "Loading...");
        MissingInspectionVideoMsg = _translation.Msg(CLASS_NAME, "MissingInspectionVideoMsg", "Missing inspection video for this section. Please add new observation in VX with inspection video.");
        MissingInspectionVideoCaption = _translation.Msg(CLASS_NAME, "MissingInspectionVideoCaption", "Missing inspection video.");

        // Axis title depends on translations, unit and manhole names, so it is built last.
        UpdateAxisXTitle();
    }

    protected void OnMhStartNameChanged()
    {
        UpdateAxisXTitle();
    }

    protected void OnMhEndNameChanged()
    {
        UpdateAxisXTitle();
    }

    /// <summary>
    /// For start "A1", end "B2" and metric units this gives "Start MH: A1   &gt;&gt;&gt;&gt;&gt;
    /// Distance [m]   &gt;&gt;&gt;&gt;&gt;   End MH: B2"; a blank name drops its side and
    /// separator.
    /// </summary>
    private void UpdateAxisXTitle()
    {
        if (_translation == null)
        {
            return;
        }

        var mhStartLabel = _translation.Txt(CLASS_NAME, "TxtStartMh", "Start MH:");
        var mhEndLabel = _translation.Txt(CLASS_NAME, "TxtEndMh", "End MH:");
        var unit = IsImperial() ? "ft" : "m";
        var distanceLabel = _translation.Txt(CLASS_NAME, "TxtAxisXUnit", "Distance [{0}]", unit);
        const string separator = "   >>>>>   ";

        if (!string.IsNullOrWhiteSpace(MhStartName) && !string.IsNullOrWhiteSpace(MhEndName))
        {
            AxixXTitle = $"{mhStartLabel} {MhStartName}{separator}{distanceLabel}{separator}{mhEndLabel} {MhEndName}";
        }
        else if (!string.IsNullOrWhiteSpace(MhStartName))
        {
            AxixXTitle = $"{mhStartLabel} {MhStartName}{separator}{distanceLabel}";
        }
        else if (!string.IsNullOrWhiteSpace(MhEndName))
        {
            AxixXTitle = $"{distanceLabel}{separator}{mhEndLabel} {MhEndName}";
        }
        else
        {
            AxixXTitle = distanceLabel;
        }
    }

    #endregion

    #region MEASUREMENT SELECTION HANDLERS

    /// <summary>
    /// Cancels the earlier load before anything else, so its late results count as superseded and
    /// cannot overwrite this selection.
    /// </summary>
    protected void OnSelectedMeasurementChanged()
    {
        _resolveVideoCts?.Cancel();
        _resolveVideoCts = new CancellationTokenSource();

        // Clears every shown value and the sync state so nothing from the previous measurement
        // stays visible while loading.
        ResolvedVideoPath = null;
        DiameterValue = EMPTY_VALUE;
        OvalityValue = EMPTY_VALUE;
        DistanceValue = EMPTY_VALUE;

        _currentScanIndex = -1;
        DistanceRawValue = 0d;
        _scanData = Array.Empty<ReportDataPoint>();
        _videoIndex = VideoIndexParser.Parse(string.Empty);

        // Enable Inspection Video only when the measurement is Completed
        // (inspection video should exist independent of laser progress)
        InspectionVideoEnabled = SelectedMeasurement?.Status == MeasurementStatus.Completed;

        // Ignored angles come from the smoothing config of the new measurement.
        LoadIgnoredAngles();
        // Returns the source choice to laser, which matches the laser index loaded by the
        // background load below.
        LaserOnlyChecked = true;

        // Fire and forget
        LoadVideoAndChartDataSafeAsync(_resolveVideoCts.Token);
    }

    /// <summary>
    /// Resolves the path, then the chart, then the index; LoadChartDataAsync resets _videoIndex,
    /// and the inspection index reads ChartData, so the index must come last. Any error is logged,
    /// not rethrown.
    /// </summary>
    public async Task LoadVideoAndChartDataSafeAsync(CancellationToken ct = default(CancellationToken))
    {
        ShowHideVideoPlayerLoadingState(true);
        try
        {
            await ResolveVideoPathAsync(ct);
            await LoadChartDataAsync(ct);

            // The index kind follows the current source choice.
            await LoadIndexFile(ct, LaserOnlyChecked);
            return;
        }
        catch (Exception exception)
        {
            _logger?.LogError(exception, "Failed to video and load chart data.");
            return;
        }
        finally
        {
            // A cancelled load that no newer load has replaced clears the video path, chart and
            // index, so none of this measurement's data remains visible after the switch.
            if (ct.IsCancellationRequested && !IsSuperseded(ct))
            {
                MarkVideoUnavailable();
                if (ChartData.Count > 0)
                {
                    ChartData = new List<OvalityChartDataPoint>();
                }

                if (!_videoIndex.IsEmpty)
                {
                    _videoIndex = VideoIndexParser.Parse(string.Empty);
                }
            }

            // Only the newest load ends the loading state; a superseded one would hide the spinner
            // of the load that replaced it.
            if (!IsSuperseded(ct))
            {
                ShowHideVideoPlayerLoadingState(false);
            }
        }
    }

    /// <summary>
    /// Reacts only to becoming checked, so switching sources runs one load from whichever option
    /// turned on.
    /// </summary>
    public void InspectionVideoCheckedChanged(EventArgs e)
    {
        if (InspectionVideoChecked)
        {
           // Passes false here, so the inspection path and index are used; the returned task is
           // not awaited and errors are logged inside.
           LoadVideoWithIndexFile(resolveLaserPath: !InspectionVideoChecked);
        }
    }

    public void LaserOnlyCheckedChanged(EventArgs e)
    {
        // Passes true, so the laser path and index are used.
        if (LaserOnlyChecked)
        {
            LoadVideoWithIndexFile(resolveLaserPath: LaserOnlyChecked);
        }
    }

    /// <summary>
    /// Leaving the loading state also syncs to time 0, showing the values for the start of the
    /// video; that does nothing without scan data and an index.
    /// </summary>
    private void ShowHideVideoPlayerLoadingState(bool show)
    {
        ShowProgressBarOnVideoPlayer = show;
        EnableControl = !show;

        if (!show)
            UpdatePositionFromVideoTime(0);
    }

    /// <summary>
    /// Swaps the video and index for the current measurement without reloading the chart, so
    /// _scanData stays as loaded.
    /// </summary>
    private async Task LoadVideoWithIndexFile(bool resolveLaserPath)
    {
        // Same cancel-and-replace step as on a measurement change, so a quick toggle back and
        // forth leaves only the last load in effect.
        _resolveVideoCts?.Cancel();
        _resolveVideoCts = new CancellationTokenSource();
        var ct = _resolveVideoCts.Token;

        // The old path is cleared before the new one resolves, so no stale video path is exposed
        // during the load.
        ResolvedVideoPath = null;

        ShowHideVideoPlayerLoadingState(true);

        try
        {
            await ResolveVideoPathAsync(ct, resolveLaserPath);
            await LoadIndexFile(ct, resolveLaserPath);
            return;
        }
        catch (Exception ex)
        {
            _logger?.LogError(ex, "Error occurred while loading video path or index file.");
            return;
        }
        finally
        {
            if (!IsSuperseded(ct))
            {
                ShowHideVideoPlayerLoadingState(false);
            }
        }
    }

    #endregion

    #region VIDEO PATH RESOLUTION

    /// <summary>
    /// Resolves the video file path for the currently selected measurement using IModelDataProvider.
    /// Handles cancellation, null cases, and logging for all failure paths.
    /// </summary>
    public async Task ResolveVideoPathAsync(CancellationToken ct = default(CancellationToken), bool resolveLaserPath = true)
    {
        var measurement = SelectedMeasurement;
        // Video exists only for Completed measurements; anything else is marked unavailable at
        // once.
        if (measurement == null || measurement.Status != MeasurementStatus.Completed)
        {
            MarkVideoUnavailable();
            return;
        }

        // Without the data provider no path can be resolved.
        if (_modelDataProvider == null)
        {
            _logger?.LogWarning("Cannot resolve video path: IModelDataProvider is not available.");
            MarkVideoUnavailable();
            return;
        }

        try
        {
            ct.ThrowIfCancellationRequested();

            string resultPath = null;

            // True resolves the laser video; false asks for the inspection video, whose result
            // says whether the lookup worked and found a file.
            if (resolveLaserPath)
            {
                resultPath = await _modelDataProvider.ResolveVideoFilePathAsync(measurement);
            }
            else
            {
                var resultInspection = await _modelDataProvider.GetInspectionVideoPath(measurement);
                if (resultInspection != null)
                {
                    if (resultInspection.IsSuccess && !resultInspection.Found)
                    {
                        InspectionVideoNotAvailableMsg?.Invoke();
                    }
                    // The path is taken even when not found; the existence check below decides
                    // availability.
                    resultPath = resultInspection.Path;
                }
            }

            // Checked again after the awaited lookup so a result arriving after a newer selection
            // is dropped.
            ct.ThrowIfCancellationRequested();

            // A path counts only when it is not blank and the file exists on disk.
            if (!string.IsNullOrWhiteSpace(resultPath) && File.Exists(resultPath))
            {
                ResolvedVideoPath = resultPath;
                IsVideoAvailable = true;
                _logger?.LogInformation("Resolved video path for measurement {MeasurementId}: {VideoPath}",
                    measurement.MeasurementId, resultPath);
            }
            else
            {
                MarkVideoUnavailable();
                _logger?.LogWarning("Video file not found for measurement {MeasurementId}. Resolved path: {VideoPath}",
                    measurement.MeasurementId, resultPath ?? "<null>");
            }
        }
        catch (OperationCanceledException)
        {
            // A superseded load leaves the newer load's path alone.
            if (!IsSuperseded(ct))
            {
                MarkVideoUnavailable();
            }
            _logger?.LogInformation("Resolving video path for measurement {MeasurementId} was canceled.",
                measurement.MeasurementId);
        }
        catch (Exception ex)
        {
            // Other failures are logged and swallowed, so callers go on to load the chart and
            // index.
            MarkVideoUnavailable();
            _logger?.LogError(ex, "Failed to resolve video path for measurement {MeasurementId}.",
                measurement.MeasurementId);
        }
    }

    #endregion

    #region CHART DATA LOADING

    /// <summary>
    /// Loads chart data from the Cross-Section file of the selected measurement
    /// and maps it to ChartData for the Ovality chart. Never throws—logs errors and shows an empty chart.
    /// </summary>
    public async Task LoadChartDataAsync(CancellationToken ct = default(CancellationToken))
    {
        // A cancelled call returns before touching any state.
        if (ct.IsCancellationRequested)
        {
            return;
        }

        // Scan rows, index and current row are cleared first, so playback sync stops until new
        // data is loaded and the index must be loaded again after this.
        _scanData = Array.Empty<ReportDataPoint>();
        _videoIndex = VideoIndexParser.Parse(string.Empty);
        _currentScanIndex = -1;

        var measurement = SelectedMeasurement;
        // Non-completed or missing measurements show an empty chart.
        if (measurement == null || measurement.Status != MeasurementStatus.Completed)
        {
            ChartData = new List<OvalityChartDataPoint>();
            return;
        }

        var crossFilePath = measurement.Paths?.CrossFilePath;
        if (string.IsNullOrWhiteSpace(crossFilePath))
        {
            _logger?.LogWarning("Cross file path is empty for measurement {MeasurementId}. Chart will be empty.",
                measurement.MeasurementId);
            ChartData = new List<OvalityChartDataPoint>();
            return;
        }

        try
        {
            ct.ThrowIfCancellationRequested();

            // The file is parsed synchronously on the calling thread; cancellation is only checked
            // before and after the parse.
            var rows = CrossFileParser.LoadScanData(crossFilePath);
            ct.ThrowIfCancellationRequested();

            if (rows.Length == 0)
            {
                _logger?.LogWarning("No scan data loaded from {CrossFilePath}. Chart will be empty.", crossFilePath);
                ChartData = new List<OvalityChartDataPoint>();
                return;
            }

            _scanData = rows;
            // X is the distance divided by 1000 (12500 gives 12.5) and Y is the ovality
            // percentage.
            ChartData = _scanData.Select(p => new OvalityChartDataPoint(p.DistMM / 1000.0, p.OvalityPC)).ToList();

            _logger?.LogInformation("Loaded {PointCount} chart data points from {CrossFilePath}.",
                ChartData.Count, crossFilePath);
        }
        catch (OperationCanceledException)
        {
            // A cancelled load leaves _scanData empty as set above and clears the chart.
            _logger?.LogInformation("Loading chart data for measurement {MeasurementId} was canceled.",
                measurement.MeasurementId);
            ChartData = new List<OvalityChartDataPoint>();
        }
        catch (Exception ex)
        {
            _logger?.LogError(ex, "Failed to load chart data from {CrossFilePath}.", crossFilePath);
            ChartData = new List<OvalityChartDataPoint>();
        }
    }

    /// <summary>
    /// Does its work synchronously and returns either a completed task or a faulted one, so an
    /// awaiting caller sees parse errors as exceptions while cancellation is swallowed.
    /// </summary>
    public Task LoadIndexFile(CancellationToken ct = default(CancellationToken), bool laserIndex = true)
    {
        var indexFilePath = GetVideoIndexFilePath(laserIndex);
        if (!string.IsNullOrWhiteSpace(indexFilePath))
        {
            _logger?.LogInformation("Looking for video index file at {IndexFilePath}, exists: {Exists}.",
                indexFilePath, File.Exists(indexFilePath));

            try
            {
                ct.ThrowIfCancellationRequested();

                // The laser index is built from the file alone; the inspection index is also given
                // the chart points.
                if (laserIndex)
                {
                    _videoIndex = VideoIndexParser.Parse(indexFilePath);
                }
                else
                {
                    _videoIndex = VideoIndexParser.Parse(indexFilePath, ChartData);
                }

                ct.ThrowIfCancellationRequested();
            }
            catch (OperationCanceledException)
            {
                _logger?.LogInformation("Loading video index for measurement {MeasurementId} was canceled.",
                    SelectedMeasurement?.MeasurementId);
                // A superseded load keeps the newer load's index.
                if (!IsSuperseded(ct))
                {
                    _videoIndex = VideoIndexParser.Parse(string.Empty);
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Failed to parse video index file at {IndexFilePath}.", indexFilePath);
                // A faulted task makes an awaiting caller rethrow; both loaders catch and log it.
                return Task.FromException(ex);
            }

            _logger?.LogInformation("Parsed video index with {EntryCount} entries from {IndexFilePath}.",
                _videoIndex.EntryCount, indexFilePath);
        }
        else
        {
            _logger?.LogWarning("No index file path available for measurement {MeasurementId}.",
                SelectedMeasurement?.MeasurementId);
        }

        return Task.CompletedTask;
    }

    public string GetVideoIndexFilePath(bool laserIndex)
    {
        // No measurement means no index path, which LoadIndexFile logs as missing.
        if (SelectedMeasurement == null)
        {
            _logger?.LogWarning("Measurement is null, can not load IndexFile");
            return null;
        }

        if (!laserIndex)
        {
            // The inspection index is named after the resolved video, so "clip.mp4" gives
            // "clip.txt"; with no resolved path the name is just ".txt".
            return SelectedMeasurement.Paths?.GetVideoSecFilePath(Path.GetFileNameWithoutExtension(ResolvedVideoPath) + ".txt");
        }

        // The laser index path comes from the measurement's paths.
        return SelectedMeasurement.Paths?.IndexFilePath;
    }

    /// <summary>
    /// Marks the video as unavailable by clearing <see cref="ResolvedVideoPath"/>
    /// and setting <see cref="IsVideoAvailable"/> to <c>false</c>.
    /// </summary>
    private void MarkVideoUnavailable()
    {
        ResolvedVideoPath = null;
        IsVideoAvailable = false;
    }

    /// <summary>
    /// True only when this token is cancelled and another token source is now current: load A is
    /// cancelled by a new selection that created source B, so A is superseded. A cancelled load
    /// with no successor is not.
    /// </summary>
    private bool IsSuperseded(CancellationToken ct)
    {
        return ct.IsCancellationRequested && _resolveVideoCts != null && _resolveVideoCts.Token != ct;
    }

    #endregion


    #region VIDEO SYNC (DISTANCE ↔ TIME)

    /// <summary>
    /// Sync timer tick handler: reads the current VLC playback time,
    /// converts it to a distance via the loaded index entries,
    /// finds the nearest scan point, and updates the position display + cross-section panel.
    /// </summary>
    /// <param name="videoTimeMs">The current VLC <c>Player.Time</c> value in milliseconds.</param>
    public void UpdatePositionFromVideoTime(long videoTimeMs)
    {
        // Both scan rows and an index are needed to map time to a row.
        if (_scanData.Length == 0 || _videoIndex.IsEmpty)
        {
            return;
        }

        // Milliseconds to seconds: 65400 gives 65.4.
        var videoTimeSeconds = videoTimeMs / 1000f;
        // The index maps seconds to a distance; the checked inspection source selects the
        // direction.
        var distanceM = _videoIndex.TimeToDistance(videoTimeSeconds, fromLeftToRight: InspectionVideoChecked);
        // Scaled to match the DistMM values of the scan rows.
        var distanceMm = distanceM * 1000f;

        var scanIndex = FindNearestScanIndex(distanceMm);
        // Only -1 from an empty scan array reaches this.
        if (scanIndex < 0)
        {
            return;
        }

		DistanceRawValue = distanceM;

        // UI values are posted only when the nearest row changes, not on every tick.
        if (scanIndex != _currentScanIndex)
        {
            _currentScanIndex = scanIndex;
			CurrentRadiiMM = _scanData[scanIndex];

            // Post to UI thread for property updates (DevExpress Threading API)
            _dispatcherService.BeginInvoke(() =>
            {
                DiameterValue = ParseFloatToMmOrInStrText(CurrentRadiiMM.DiameterMM);
                OvalityValue = ParseFloatToPercentStrText(CurrentRadiiMM.OvalityPC);
                // An imperial project's index and cross file already hold feet (see the report's
                // milli-feet scaling), so only the unit text changes.
                DistanceValue = ParseFloatToMOrFtStrText(distanceM);
                // Signal the CrossSectionPanel to redraw with new radii data
                RefreshPipeOvalityCirclePanel?.Invoke();
            });
        }
    }

    /// <summary>
    /// Imperial divides by 25.4: 254 gives "10.00 in"; metric gives "254.00 mm".
    /// </summary>
    private string ParseFloatToMmOrInStrText(float value)
    {
        if (IsImperial())
        {
            return $"{value / 25.4f:F2} in";
        }
        return $"{value:F2} mm";
    }

    /// <summary>
    /// One decimal place: 3.46 gives "3.5 %".
    /// </summary>
    private string ParseFloatToPercentStrText(float valuePercent)
    {
        return $"{valuePercent:F1} %";
    }
    
    /// <summary>
    /// Only the unit text differs; the value is not converted.
    /// </summary>
    private string ParseFloatToMOrFtStrText(float value)
    {
        if (IsImperial())
        {
            return $"{value:F2} ft";
        }
        return $"{value:F2} m";
    }

    /// <summary>
    /// An angle of 45 gives "45 °".
    /// </summary>
    private string ParseIntToDegreeStrText(int valueDeg)
    {
        return $"{valueDeg} °";
    }

    #endregion

    // ── OVALITY POINT ON CIRCLE ──────────────────────────────────────────

    #region SECTION CALC

    /// <summary>
    /// Generate pipe cross-section circle from scan radii data for a specific distance.
    /// Maps the scan radii across 360 degrees with azimuthal interpolation.
    /// </summary>
    public PipeCrossSectionCircle GenerateCrossSectionFromRadii(
        ReportDataPoint currentRadiiData,
        int centerX, int centerY, int displayRadius)
    {
        // Any sample count works; the three branches below resample it to one value per degree.
        var num_samples = currentRadiiData.RadiiMM.Length;
        var displayedPoints = new PointF[CIRCLE_POINT_COUNT + 1];
        var displayedAngles = new int[CIRCLE_POINT_COUNT + 1];
        var displayedRadius = new double[CIRCLE_POINT_COUNT + 1];
        var avgRadiusMM = currentRadiiData.AvgRadiusMM;
        // A non-positive stored average falls back to the mean of the radii, used to scale the
        // circle.
        if (avgRadiusMM <= 0.0f)
        {
            avgRadiusMM = currentRadiiData.RadiiMM.Average();
        }

        var resampledRadiiMM = new float[CIRCLE_POINT_COUNT + 1];

        for (var j = 0; j <= CIRCLE_POINT_COUNT; j++)
        {
            // Integer arithmetic happens before the conversion, so the angle is exactly j degrees.
            double angle = j * 360 / CIRCLE_POINT_COUNT;
            var rad = angle * Math.PI / 180;
            // Maps the angle to a fractional sample position: with 540 samples, j 1 gives t 1.5,
            // so samples 1 and 2 are averaged equally.
            var t = angle / 360.0 * num_samples;
            var i0 = (int)t % num_samples;
            // Wraps so the last sample blends with the first.
            var i1 = (i0 + 1) % num_samples;
            var frac = t - Math.Floor(t);
            var radiusMM = (float)(currentRadiiData.RadiiMM[i0] * (1.0 - frac) +
                                   currentRadiiData.RadiiMM[i1] * frac);
            // Radii are drawn relative to the average: a radius 5% above average is drawn at 1.05
            // times displayRadius.
            var rPx = displayRadius * (radiusMM / avgRadiusMM);
            displayedRadius[j] = rPx;
            // With exactly 360 samples they are copied as they are, and the closing entry 360
            // repeats sample 0.
            if (num_samples == CIRCLE_POINT_COUNT)
            {
                if (j != num_samples)
                {
                    resampledRadiiMM[j] = currentRadiiData.RadiiMM[j];
                }
                else
                {
                    resampledRadiiMM[j] = currentRadiiData.RadiiMM[0];
                }
            }
            else if (CIRCLE_POINT_COUNT < num_samples)
            {
                // More samples than degrees takes the nearest sample by rounding: with 720
                // samples, j 90 gives 180, and j 360 gives 720, which wraps to 0.
                var k = (int)Math.Round(j / (double)CIRCLE_POINT_COUNT * num_samples, MidpointRounding.AwayFromZero);
                k = (k % num_samples + num_samples) % num_samples;
                resampledRadiiMM[j] = currentRadiiData.RadiiMM[k];
            }
            else
            {
                // Fewer samples divides by 361 and rounds half to even: with 180 samples, j 360
                // gives about 179.50, which rounds to 180 and wraps to 0.
                var k = (int)Math.Round(j / (CIRCLE_POINT_COUNT + 1.0) * num_samples, MidpointRounding.ToEven);
                k = (k % num_samples + num_samples) % num_samples;
                resampledRadiiMM[j] = currentRadiiData.RadiiMM[k];
            }

            // Angle 0 is drawn straight above the centre, and growing j moves toward the left,
            // since screen y grows downward.
            displayedPoints[j] = new PointF(
                centerX - (float)(rPx * Math.Sin(rad)),
                centerY - (float)(rPx * Math.Cos(rad)));
            // Labels run the other way, so j 90 (left) shows 270 and j 270 (right) shows 90; j 0
            // and j 360 both show 0.
            displayedAngles[j] = (-j + CIRCLE_POINT_COUNT) % CIRCLE_POINT_COUNT;
        }

        return new PipeCrossSectionCircle(displayedPoints, displayedAngles, displayedRadius, currentRadiiData, resampledRadiiMM);
    }

    /// <summary>
    /// Binary search for the scan point nearest to the given distance in millimetres.
    /// Assumes <see cref="_scanData"/> is sorted ascending by <c>DistMM</c>.
    /// </summary>
    public int FindNearestScanIndex(float distanceMM)
    {
        // -1 tells UpdatePositionFromVideoTime there is nothing to sync.
        if (_scanData.Length == 0)
        {
            return -1;
        }

        var left = 0;
        var right = _scanData.Length - 1;

        // Finds the first row whose DistMM is not below the target, or the last row if the target
        // is beyond all rows.
        while (left < right)
        {
            var mid = left + (right - left) / 2;
            if (_scanData[mid].DistMM < distanceMM)
            {
                left = mid + 1;
            }
            else
            {
                right = mid;
            }
        }

        // Compares with the row before: for rows at 0, 100, 200 mm and target 140 the search stops
        // at 200, but 100 is closer (40 against 60) so index 1 wins; a tie keeps the later row.
        if (left > 0 && Math.Abs(_scanData[left - 1].DistMM - distanceMM) <
            Math.Abs(_scanData[left].DistMM - distanceMM))
        {
            return left - 1;
        }

        return left;
    }

    #endregion

    #region VIDEO SYNC (TIME ↔ DISTANCE)

    /// <summary>
    /// Converts a distance in metres to the video position in seconds using the inverse linear interpolation.
    /// </summary>
    /// <param name="distanceM">Distance in metres.</param>
    /// <returns>The video time in seconds, or 0 if no entries are loaded.</returns>
    public float DistanceToVideoTimeSec(float distanceM)
    {
        // Delegates to the loaded index; with the empty index the documented result is 0.
        return _videoIndex.DistanceToTimeSec(distanceM);
    }

    #endregion

    #region SMOOTHING CONFIG

    public void LoadIgnoredAngles()
    {
        // Without paths or a smoothing provider the list is cleared and the view refreshed.
        if (SelectedMeasurement?.Paths == null || _smoothingConfigProvider == null)
        {
            IgnoredAngles = new List<AngularRange>();
            HasIgnoredAngles = false;
            ExcludeAreaModeEnabled = false;
            RefreshExcludedAreasVisualization?.Invoke();
            return;
        }

        var config = _smoothingConfigProvider.LoadSmoothingConfig(SelectedMeasurement.Paths);
        // Takes each range's angle and drops null angles; a null config gives an empty list.
        var angles = config?.RangesToCorrect
            .Select(x => x.Angle)
            .Where(x => x != null)
            .ToList() ?? new List<AngularRange>();

        IgnoredAngles = angles;
        HasIgnoredAngles = angles.Count > 0;
        // Loading always leaves exclude mode off.
        ExcludeAreaModeEnabled = false;
        RefreshExcludedAreasVisualization?.Invoke();

        if (HasIgnoredAngles)
        {
            _logger?.LogInformation(
                "Loaded ignored angles for measurement {MeasurementId}: {Count} ranges",
                SelectedMeasurement.MeasurementId, angles.Count);
        }
    }

    /// <summary>
    /// Persists: a non-empty list writes the smoothing config file and an empty or null list
    /// deletes it. Without paths or a provider nothing changes.
    /// </summary>
    public void SetIgnoredAngles(List<AngularRange> angles)
    {
        if (SelectedMeasurement?.Paths == null || _smoothingConfigProvider == null)
        {
            _logger?.LogWarning("Cannot set ignored angles: measurement paths not available");
            return;
        }

        IgnoredAngles = angles ?? new List<AngularRange>();
        HasIgnoredAngles = IgnoredAngles.Count > 0;

        if (HasIgnoredAngles)
        {
            _smoothingConfigProvider.CreateSmoothingConfigFile(SelectedMeasurement.Paths, IgnoredAngles);
        }
        else
        {
            _smoothingConfigProvider.DeleteSmoothingConfigFile(SelectedMeasurement.Paths);
        }

        RefreshExcludedAreasVisualization?.Invoke();
    }

    /// <summary>
    /// In-memory only; no file is written or deleted.
    /// </summary>
    public void SetWorkingIgnoredAngles(List<AngularRange> angles)
    {
        IgnoredAngles = angles ?? new List<AngularRange>();
        HasIgnoredAngles = IgnoredAngles.Count > 0;
        RefreshExcludedAreasVisualization?.Invoke();
    }

    public void ResetIgnoredAngles()
    {
        // Null becomes an empty list, so the config file is deleted; the log line below is written
        // even when nothing was changed.
        SetIgnoredAngles(null);
        _logger?.LogInformation("Ignored angles reset for measurement {MeasurementId}",
            SelectedMeasurement?.MeasurementId);
    }

    #endregion

    /// <summary>
    /// Rebuilds the circle for the current scan row at the given centre and radius; without radii
    /// the previous cross-section is kept and an error logged.
    /// </summary>
    public void RefreshCrossSection(int centerX, int centerY, int radius)
    {
        if (CurrentRadiiMM?.RadiiMM != null && CurrentRadiiMM.RadiiMM.Length > 0)
        {
            CurrentPipeCrossSection = GenerateCrossSectionFromRadii(CurrentRadiiMM, centerX,
                centerY, radius);
        }
        else
        {
            _logger?.LogError(
                "Cannot refresh cross-section: CurrentRadiiMM is null or empty.");
        }
    }

}

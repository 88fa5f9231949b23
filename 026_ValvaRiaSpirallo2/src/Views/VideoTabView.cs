/*
 * Builds the video tab entirely in code: a toolbar, a video area, a side panel with value labels
 * and a custom-drawn cross-section, and a custom-drawn ovality chart. The full constructor takes a
 * VideoTabViewModel from the service provider, attaches it to an MVVM context, and binds controls
 * and triggers so that changes to view model properties refresh the labels, repaint the panels or
 * load a video. Playback time flows from the player to the view model, and a chart click flows
 * back as a seek on the player. The designer constructor only builds the layout, with no player,
 * no view model and no bindings.
 */
using DevExpress.Utils.MVVM;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using ValvaRia.Interfaces;
using ValvaRia.Spirallo2.Controls;
using ValvaRia.Spirallo2.Features;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.ViewModels;
using ValvaRia.Spirallo2.Views.Common;

namespace ValvaRia.Spirallo2.Views;

/// <summary>
/// Video tab: the measurement's laser or inspection video with the cross-section at the current
/// position, its diameter and ovality, and the ovality chart along the pipe. Hovering the
/// cross-section shows the values at that angle; clicking the chart seeks the video there.
/// </summary>
public class VideoTabView : XtraUserControl
{
    /// <summary>
    /// Passed as the class argument of every translation lookup in this view.
    /// </summary>
    private const string CLASS_NAME = "ValvaRia.Spirallo2.Views.VideoTabView";
    private readonly ITranslation? _translation;
    private readonly IValvaRiaLicenseProvider? _licenseProvider;
    private readonly ILogger<VideoTabView>? _logger;
    private readonly MVVMContext _mvvmContext = new();
    /// <summary>
    /// Null when the designer constructor is used; every method that uses the player checks for
    /// that first.
    /// </summary>
    private readonly VideoPlayer? _videoPlayer;
    /// <summary>
    /// Both check buttons use GroupIndex 0, so they act as a pair in which checking one unchecks
    /// the other.
    /// </summary>
    private readonly CheckButton _chkLaserOnly = new() { GroupIndex = 0, Width = 130, Dock = DockStyle.Left };
    private readonly CheckButton _chkInspectionVideo = new() { GroupIndex = 0, Width = 130, Dock = DockStyle.Left };
    private readonly SimpleButton _btnReprocess = new() { Width = 130, Dock = DockStyle.Right };
    private readonly LabelControl _lblFrontalPlane = new() { Dock = DockStyle.Top, AutoSizeMode = LabelAutoSizeMode.None, Height = 24 };
    private readonly LabelControl _lblDistance = new() { Dock = DockStyle.Top, AutoSizeMode = LabelAutoSizeMode.None, Height = 22 };
    private readonly LabelControl _lblDiameter = new() { Dock = DockStyle.Top, AutoSizeMode = LabelAutoSizeMode.None, Height = 22 };
    private readonly LabelControl _lblOvality = new() { Dock = DockStyle.Top, AutoSizeMode = LabelAutoSizeMode.None, Height = 22 };
    private readonly PanelControl _crossSectionPanel = new() { Dock = DockStyle.Fill, BorderStyle = BorderStyles.NoBorder };
    private readonly PanelControl _chartPanel = new() { Dock = DockStyle.Bottom, Height = 180, BorderStyle = BorderStyles.NoBorder };
    /// <summary>
    /// Last point found under the mouse on the cross-section; it is drawn by the paint handler and
    /// cleared when the selected measurement changes.
    /// </summary>
    private ClosestPointResult? _hoverPoint;

    /// <summary>
    /// Called to reprocess the selected measurement; the main view sets it.
    /// </summary>
    public Func<Task>? RequestReprocessing { get; set; }

    /// <summary>
    /// Parameterless constructor for the designer: no view model, no bindings.
    /// </summary>
    public VideoTabView()
    {
        // No player is passed, so the video area stays empty, and no translations, view model or
        // bindings are set up.
        BuildLayout(null);
    }

    public VideoTabView(ITranslation translation, IValvaRiaLicenseProvider licenseProvider, ILogger<VideoTabView>? logger = null)
    {
        _translation = translation ?? throw new ArgumentNullException(nameof(translation));
        _licenseProvider = licenseProvider;
        _logger = logger;
        _videoPlayer = new VideoPlayer { Dock = DockStyle.Fill };
        BuildLayout(_videoPlayer);
        _mvvmContext.ContainerControl = this;
        // The view model must be attached before InitializeTranslations and BindViewModel run,
        // because BindViewModel reads it through GetViewModel and installs callbacks on it.
        _mvvmContext.SetViewModel(typeof(VideoTabViewModel), Program.ServiceProvider.GetRequiredService<VideoTabViewModel>());
        InitializeTranslations();
        BindViewModel();
    }

    public VideoTabViewModel GetViewModel() => _mvvmContext.GetViewModel<VideoTabViewModel>();

    private void BuildLayout(Control? player)
    {
        SuspendLayout();
        var toolbar = new PanelControl { Dock = DockStyle.Top, Height = 34, BorderStyle = BorderStyles.NoBorder, Padding = new Padding(4) };
        toolbar.Controls.Add(_btnReprocess);
        toolbar.Controls.Add(_chkInspectionVideo);
        toolbar.Controls.Add(_chkLaserOnly);

        var side = new PanelControl { Dock = DockStyle.Right, Width = 320, BorderStyle = BorderStyles.NoBorder, Padding = new Padding(6) };
        // With docking, the control added last is docked first, so the frontal-plane label ends up
        // at the top, followed by distance, diameter and ovality, and the cross-section fills what
        // is left.
        side.Controls.Add(_crossSectionPanel);
        side.Controls.Add(_lblOvality);
        side.Controls.Add(_lblDiameter);
        side.Controls.Add(_lblDistance);
        side.Controls.Add(_lblFrontalPlane);

        var videoArea = new PanelControl { Dock = DockStyle.Fill, BorderStyle = BorderStyles.NoBorder };
        if (player != null) videoArea.Controls.Add(player);

        // Same rule: the toolbar, added last, takes the top edge first; the chart then takes the
        // bottom, the side panel the right, and the video area fills the rest.
        Controls.Add(videoArea);
        Controls.Add(side);
        Controls.Add(_chartPanel);
        Controls.Add(toolbar);

        // Both panels are drawn entirely in their Paint handlers and are invalidated on every
        // resize and hover, so double buffering is turned on for them.
        EnableDoubleBuffer(_crossSectionPanel);
        EnableDoubleBuffer(_chartPanel);
        _crossSectionPanel.Paint += OnCrossSectionPaint;
        // The drawing scales with ClientSize, so every resize must repaint the panel.
        _crossSectionPanel.Resize += (_, _) => _crossSectionPanel.Invalidate();
        _crossSectionPanel.MouseMove += OnCrossSectionMouseMove;
        _chartPanel.Paint += OnChartPaint;
        _chartPanel.Resize += (_, _) => _chartPanel.Invalidate();
        _chartPanel.MouseClick += OnChartClick;
        ResumeLayout();
    }

    /// <summary>
    /// DoubleBuffered is a protected Control property, so it is set through reflection; the
    /// null-conditional skips the call if the property lookup returns nothing.
    /// </summary>
    private static void EnableDoubleBuffer(Control control) =>
        typeof(Control).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.SetValue(control, true);

    private void InitializeTranslations()
    {
        // _translation is non-null here because only the full constructor calls this method.
        _btnReprocess.Text = _translation!.Txt(CLASS_NAME, "BtnReprocess", "Reprocess");
    }

    private void BindViewModel()
    {
        var fluent = _mvvmContext.OfType<VideoTabViewModel>();
        var vm = GetViewModel();

        fluent.SetBinding(_chkLaserOnly, c => c.Text, x => x.LaserOnlyText);
        fluent.SetBinding(_chkInspectionVideo, c => c.Text, x => x.InspectionVideoText);
        fluent.SetBinding(_chkLaserOnly, c => c.Checked, x => x.LaserOnlyChecked);
        fluent.SetBinding(_chkInspectionVideo, c => c.Checked, x => x.InspectionVideoChecked);
        fluent.SetBinding(_chkInspectionVideo, c => c.Enabled, x => x.InspectionVideoEnabled);
        fluent.SetBinding(_lblFrontalPlane, l => l.Text, x => x.FrontalPlaneLabel);
        // The command receives EventArgs.Empty rather than the event's own arguments.
        fluent.WithEvent<EventArgs>(_chkLaserOnly, nameof(CheckButton.CheckedChanged)).EventToCommand(x => x.LaserOnlyCheckedChanged(EventArgs.Empty));
        fluent.WithEvent<EventArgs>(_chkInspectionVideo, nameof(CheckButton.CheckedChanged)).EventToCommand(x => x.InspectionVideoCheckedChanged(EventArgs.Empty));

        // A change to any of the three values rebuilds all three labels together.
        fluent.SetTrigger(x => x.DistanceValue, _ => UpdateValueLabels());
        fluent.SetTrigger(x => x.DiameterValue, _ => UpdateValueLabels());
        fluent.SetTrigger(x => x.OvalityValue, _ => UpdateValueLabels());
        fluent.SetTrigger(x => x.ChartData, _ => _chartPanel.Invalidate());
        fluent.SetTrigger(x => x.ChartTitle, _ => _chartPanel.Invalidate());
        fluent.SetTrigger(x => x.ResolvedVideoPath, LoadVideo);
        // Reprocess is enabled only when the view model enables controls and the licence allows
        // it; without the CanReprocess term, viewer mode would turn the button back on.
        fluent.SetTrigger(x => x.EnableControl, enabled => _btnReprocess.Enabled = enabled && CanReprocess);
        // A new measurement makes the old hover point meaningless, so it is cleared and the
        // cross-section is repainted.
        fluent.SetTrigger(x => x.SelectedMeasurement, _ => { _hoverPoint = null; _crossSectionPanel.Invalidate(); });
        if (_videoPlayer != null)
        {
            fluent.SetTrigger(x => x.ShowProgressBarOnVideoPlayer, show => _videoPlayer.ShowMarqueeProgressBar = show);
            fluent.SetTrigger(x => x.ProgressBarText, text => _videoPlayer.ProgressBarText = text);
            // Each change in playback time moves the view model's position, which in turn drives
            // the labels and the chart marker.
            _videoPlayer.GetViewModel().OnVideoTimeChanged = time => vm.UpdatePositionFromVideoTime(time);
        }

        // The view model cannot reach the panel itself, so it is given callbacks that ask the view
        // to repaint.
        vm.RefreshPipeOvalityCirclePanel = () => _crossSectionPanel.Invalidate();
        vm.RefreshExcludedAreasVisualization = () => _crossSectionPanel.Invalidate();
        // The message box is posted with BeginInvoke once a handle exists; before that it runs
        // directly.
        vm.InspectionVideoNotAvailableMsg = () => BeginInvokeIfCreated(() =>
            XtraMessageBox.Show(this, vm.MissingInspectionVideoMsg, vm.MissingInspectionVideoCaption, MessageBoxButtons.OK, MessageBoxIcon.Information));

        // The handler is an async void lambda, so any exception from reprocessing is logged and
        // swallowed here instead of reaching the UI thread.
        _btnReprocess.Click += async (_, _) =>
        {
            if (RequestReprocessing == null) return;
            try
            {
                await RequestReprocessing();
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Reprocessing from the video tab failed");
            }
        };

        // Reprocessing needs a licence: in viewer mode the button keeps the viewer-mode look.
        if (!CanReprocess)
        {
            ViewerModeStyle.ApplyDisabledStyle(_btnReprocess,
                _translation!.Tip(CLASS_NAME, "TipViewerMode", "Not available in viewer mode."));
        }

        // Fills the labels once from the current values, before any trigger has fired.
        UpdateValueLabels();
    }

    /// <summary>
    /// True only when a licence provider exists and reports that viewer mode is off; a null
    /// provider counts as viewer mode.
    /// </summary>
    private bool CanReprocess => _licenseProvider?.IsViewerMode == false;

    /// <summary>
    /// Pauses playback when another tab is shown.
    /// </summary>
    public void OnTabDeactivated()
    {
        var playerVm = _videoPlayer?.GetViewModel();
        // Playback is paused by unchecking the player's play/pause toggle; a player that is
        // already paused is left as it is.
        if (playerVm != null && playerVm.PlayPauseChkChecked)
        {
            playerVm.PlayPauseChkChecked = false;
        }
    }

    private void LoadVideo(string? path)
    {
        if (_videoPlayer == null) return;
        var playerVm = _videoPlayer.GetViewModel();
        // A null or empty path unloads the current video instead of loading one.
        if (string.IsNullOrEmpty(path))
        {
            playerVm.UnloadVideo();
            return;
        }

        var mediaPlayer = playerVm.LoadVideo(path);
        // Only a media player that was actually created is handed to the control.
        if (mediaPlayer != null)
        {
            _videoPlayer.SetMediaPlayer(mediaPlayer);
        }
    }

    private void UpdateValueLabels()
    {
        var vm = GetViewModel();
        // Trim removes the separating space when the label or the value is empty.
        _lblDistance.Text = $"{vm.DistanceLabel} {vm.DistanceValue}".Trim();
        _lblDiameter.Text = $"{vm.DiameterLabel} {vm.DiameterValue}".Trim();
        _lblOvality.Text = $"{vm.OvalityLabel} {vm.OvalityValue}".Trim();
    }

    private void BeginInvokeIfCreated(Action action)
    {
        // After disposal nothing runs. BeginInvoke needs a window handle, so before the handle
        // exists the action runs on the calling thread.
        if (IsDisposed) return;
        if (IsHandleCreated) BeginInvoke(action);
        else action();
    }

    private void OnCrossSectionMouseMove(object? sender, MouseEventArgs e)
    {
        var vm = GetViewModel();
        var result = vm.FindClosestPoint(e.X, e.Y);
        // Without a match, the previous hover point and drawing stay as they are.
        if (result == null)
        {
            return;
        }

        _hoverPoint = result;
        vm.OnHoverPointChanged(result);
        _crossSectionPanel.Invalidate();
    }

    private void OnCrossSectionPaint(object? sender, PaintEventArgs e)
    {
        var vm = GetViewModel();
        var size = _crossSectionPanel.ClientSize;
        // Half of the shorter side minus a 20 px margin, and never less than 10; for example, a
        // 300×200 panel gives 200/2 − 20 = 80.
        int radius = Math.Max(10, Math.Min(size.Width, size.Height) / 2 - 20);
        var g = e.Graphics;
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

        if (vm.CurrentRadiiMM?.RadiiMM is { Length: > 0 })
        {
            // The outline is recomputed for the current centre and radius only when radii exist,
            // so the displayed points follow the panel size.
            vm.RefreshCrossSection(size.Width / 2, size.Height / 2, radius);
        }

        // The nominal circle, then the measured outline around it.
        using (var pen = new Pen(Color.Gray, 1) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
        {
            g.DrawEllipse(pen, size.Width / 2 - radius, size.Height / 2 - radius, radius * 2, radius * 2);
        }

        var points = vm.CurrentPipeCrossSection?.DisplayedPoints;
        // DrawPolygon needs at least three points to form an outline.
        if (points is { Length: > 2 })
        {
            using var pen = new Pen(Color.FromArgb(70, 130, 180), 2);
            g.DrawPolygon(pen, points);
        }

        // A null list draws no excluded ranges.
        foreach (var range in vm.IgnoredAngles ?? new List<AngularRange>())
        {
            using var brush = new SolidBrush(Color.FromArgb(60, Color.Red));
            // Angles run clockwise from 12 o'clock; a range may wrap through 0.
            var sweep = range.CrossesZeroBoundary ? range.To + 360 - range.From : range.To - range.From;
            // FillPie measures angles clockwise from 3 o'clock in screen coordinates, so
            // subtracting 90 moves the start to 12 o'clock.
            g.FillPie(brush, size.Width / 2 - radius, size.Height / 2 - radius, radius * 2, radius * 2,
                range.From - 90f, sweep);
        }

        if (_hoverPoint != null)
        {
            // An 8 px dot centred on the hover point.
            g.FillEllipse(Brushes.OrangeRed, _hoverPoint.Point.X - 4, _hoverPoint.Point.Y - 4, 8, 8);
            TextRenderer.DrawText(g, $"{_hoverPoint.AngleText}  {_hoverPoint.DiameterAtAngleText}", Font,
                new Point(4, size.Height - 20), ForeColor);
        }
    }

    /// <summary>
    /// Leaves 50 px on the left for the Y labels, 24 px above for the title and 24 px below for the
    /// axis title; for example, 400×180 gives (50, 24, 340, 132). Math.Max keeps the width and
    /// height at least 1.
    /// </summary>
    private RectangleF ChartArea => new(50, 24, Math.Max(1, _chartPanel.ClientSize.Width - 60), Math.Max(1, _chartPanel.ClientSize.Height - 48));

    private void OnChartPaint(object? sender, PaintEventArgs e)
    {
        var vm = GetViewModel();
        var g = e.Graphics;
        var area = ChartArea;
        TextRenderer.DrawText(g, vm.ChartTitle ?? string.Empty, Font, new Point((int)area.X, 4), ForeColor);
        g.DrawRectangle(Pens.Gray, area.X, area.Y, area.Width, area.Height);
        TextRenderer.DrawText(g, vm.AxixXTitle ?? string.Empty, Font, new Point((int)area.X, (int)area.Bottom + 4), ForeColor);

        var data = vm.ChartData;
        // DrawLines needs at least two points.
        if (data == null || data.Count < 2)
        {
            return;
        }

        double minX = data.Min(p => p.X), maxX = data.Max(p => p.X);
        // The Y range always includes zero, and maxY stays at least 1e-6 above minY so the scaling
        // never divides by zero. For example, values from 2 to 5 give a range of 0 to 5.
        double minY = Math.Min(0, data.Min(p => p.Y)), maxY = Math.Max(data.Max(p => p.Y), minY + 1e-6);
        // When all X values are equal, a width of 1 is used instead of 0.
        if (maxX <= minX) maxX = minX + 1;
        // X grows to the right from minX; Y is flipped because screen Y grows downward, so minY
        // sits on the bottom edge.
        var points = data.Select(p => new PointF(
            area.X + (float)((p.X - minX) / (maxX - minX) * area.Width),
            area.Bottom - (float)((p.Y - minY) / (maxY - minY) * area.Height))).ToArray();
        using var pen = new Pen(Color.FromArgb(70, 130, 180), 1.5f);
        g.DrawLines(pen, points);
        TextRenderer.DrawText(g, maxY.ToString("0.#"), Font, new Point(4, (int)area.Y), ForeColor);
        TextRenderer.DrawText(g, minY.ToString("0.#"), Font, new Point(4, (int)area.Bottom - 14), ForeColor);

        // The current video position along the pipe.
        var distance = vm.DistanceRawValue;
        // The position marker is drawn only when the current distance lies within the charted X
        // range.
        if (distance >= minX && distance <= maxX)
        {
            float x = area.X + (float)((distance - minX) / (maxX - minX) * area.Width);
            g.DrawLine(Pens.OrangeRed, x, area.Y, x, area.Bottom);
        }
    }

    private void OnChartClick(object? sender, MouseEventArgs e)
    {
        var vm = GetViewModel();
        var data = vm.ChartData;
        var area = ChartArea;
        // Clicks outside the plot rectangle, or on a chart without data or without a player, are
        // ignored.
        if (data == null || data.Count < 2 || _videoPlayer == null || !area.Contains(e.Location))
        {
            return;
        }

        double minX = data.Min(p => p.X), maxX = data.Max(p => p.X);
        // This reverses the paint mapping; for example, with area X 50, width 340 and data from 0
        // to 100 m, a click at x 220 gives 170/340 × 100 = 50 m.
        var distanceM = minX + (e.X - area.X) / area.Width * (maxX - minX);
        var seconds = vm.DistanceToVideoTimeSec((float)distanceM);
        // Negative times are not sought; seconds are converted to milliseconds for SeekToTime.
        if (seconds >= 0)
        {
            _videoPlayer.GetViewModel().SeekToTime((long)(seconds * 1000));
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // The view model is told to shut down before the context that holds it is disposed.
            GetViewModelSafe()?.OnDestroy();
            _mvvmContext.Dispose();
        }
        base.Dispose(disposing);
    }

    private VideoTabViewModel? GetViewModelSafe()
    {
        // Returns null for the designer instance, which has no translation and so no view model; a
        // failed cast from the context also yields null.
        try { return _translation == null ? null : GetViewModel(); }
        catch (InvalidCastException) { return null; }
    }
}

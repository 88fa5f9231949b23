using TORLATIX.LaserScan.Reporting;
using devDept.Eyeshot.Entities;
using Microsoft.Extensions.Logging;
using ValvaRia.Interfaces;
using ValvaRia.Spirallo2.Services;
using ValvaRia.Spirallo2.Features._3DView;
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.ViewModels;

/// <summary>
/// UI-agnostic result from a mesh build attempt.
/// </summary>
public sealed class PipeMeshBuildResult
{
    public List<Mesh> Meshes { get; init; } = new();
    public float PipeLengthM { get; init; }
    public string? ErrorMessage { get; init; }
    /// <summary>
    /// Both conditions are required: a result with no error text but zero meshes still counts as a
    /// failure.
    /// </summary>
    public bool Success => ErrorMessage == null && Meshes.Count > 0;
}

/// <summary>
/// Manages the 3D pipe scene data state and mesh lifecycle.
/// </summary>
public class Pipe3DViewModel : IDisposable
{
    private const string CLASS_NAME = "ValvaRia.Spirallo2.ViewModels.Pipe3DViewModel";

    private readonly ILogger<Pipe3DViewModel>? _logger;
    private readonly ITranslation _translation;
    private readonly IColorMapService _colorMap;
    private readonly PipeMeshBuilder _meshBuilder;

    /// <summary>
    /// Raised when the 3D scene needs re-rendering (e.g., palette change).
    /// </summary>
    public event EventHandler? SceneInvalidated;

    /// <summary>
    /// Current status or error message for the 3D view.
    /// Empty when a valid scene is loaded and rendered.
    /// </summary>
    public string StatusMessage { get; private set; } = string.Empty;

    private string NoDataMessage => _translation.Txt(CLASS_NAME, "TxtNoDataLoaded", "No measurement data loaded. Perform a measurement to see the 3D pipe view.");

    public Pipe3DViewModel(IColorMapService colorMap, ITranslation translation, ILogger<Pipe3DViewModel>? logger = null)
    {
        _colorMap = colorMap ?? throw new ArgumentNullException(nameof(colorMap));
        _translation = translation ?? throw new ArgumentNullException(nameof(translation));
        _logger = logger;
        _meshBuilder = new PipeMeshBuilder(colorMap, logger);
        _colorMap.PaletteChanged += OnPaletteChanged;
        // Starts in the no-data state, so the view shows guidance text before any measurement is
        // set up.
        StatusMessage = NoDataMessage;
    }

    /// <summary>
    /// Scene configuration derived from the loaded SPIRALLO2 measurement.
    /// </summary>
    public I3dConfiguration? SceneConfiguration { get; set; }

    /// <summary>
    /// Whether a valid scene is loaded and ready for rendering.
    /// </summary>
    public bool HasScene { get; private set; }

    /// <summary>
    /// Builds 3D meshes from the current scene configuration.
    /// Returns meshes on success, or an error result on failure.
    /// </summary>
    public PipeMeshBuildResult BuildScene()
    {
        if (SceneConfiguration == null)
        {
            // No configuration means Setup was never called, rejected the measurement or its
            // factory threw; all report the same no-data text.
            HasScene = false;
            StatusMessage = NoDataMessage;
            return new PipeMeshBuildResult { ErrorMessage = StatusMessage };
        }

        try
        {
            var result = _meshBuilder.BuildMeshes(SceneConfiguration);

            if (result.Success)
            {
                HasScene = true;
                StatusMessage = string.Empty;
            }
            else
            {
                HasScene = false;
                // Assumes the builder always supplies error text when it reports failure; Success
                // also fails on an empty mesh list, so a null here would be possible.
                StatusMessage = result.ErrorMessage!;
            }

            return result;
        }
        catch (Exception ex)
        {
            // Exceptions are turned into a translated status text rather than rethrown, so callers
            // only inspect the returned result.
            _logger?.LogError(ex, "Failed to build 3D pipe scene");
            HasScene = false;
            StatusMessage = _translation.Msg(CLASS_NAME, "MsgFailedToRenderPipe", "Failed to render pipe: {0}", ex.Message);
            return new PipeMeshBuildResult { ErrorMessage = StatusMessage };
        }
    }

    /// <summary>
    /// Clears scene state and resets to no-data state.
    /// </summary>
    public void ClearScene()
    {
        HasScene = false;
        StatusMessage = NoDataMessage;
    }

    /// <summary>
    /// Configures the 3D scene from a loaded and completed measurement.
    /// </summary>
    internal void Setup(Measurement? measurement)
    {
        // Reset scene state before rebuilding
        SceneConfiguration = null;

        // Incomplete measurements or ones without paths leave the configuration null, which
        // BuildScene later reports as no data.
        if (measurement?.Paths == null || measurement.Status != MeasurementStatus.Completed)
        {
            return;
        }

        try
        {
            // A factory failure is only logged; the configuration stays null from the reset above,
            // so a stale scene from a previous measurement is never rebuilt.
            SceneConfiguration = Measurement3DConfigurationFactory.Create(measurement);
        }
        catch (Exception ex)
        {
            _logger?.LogError(ex, "Failed to build 3D configuration for measurement {MeasurementId}", measurement.MeasurementId);
        }
    }

    /// <summary>
    /// Unsubscribes event handlers and releases resources.
    /// </summary>
    public void Dispose()
    {
        // Without unsubscribing, the colour map service would keep this view model alive and keep
        // raising SceneInvalidated after disposal.
        _colorMap.PaletteChanged -= OnPaletteChanged;
    }

    private void OnPaletteChanged(object? sender, EventArgs e)
    {
        // Only signals a redraw; meshes are not rebuilt here, so the listener must call BuildScene
        // to pick up new colours.
        SceneInvalidated?.Invoke(this, EventArgs.Empty);
    }
}

using ValvaRia.Spirallo2.Models;
using ValvaRia.VideoInterfaces;

namespace ValvaRia.Spirallo2.Features.Interfaces;

/// <summary>
/// Singleton-level provider that holds a warm video grabber instance.
/// The grabber is connected at app startup (WarmUp) and remains available
/// for delivery to SpiralloRecorder without requiring a second connection handshake.
/// </summary>
public interface IVideoGrabberProvider
{
    /// <summary>
    /// Starts grabber discovery and connection at app startup.
    /// Must be called once from Program.cs before the UI is shown.
    /// The resulting grabber is held warm (connected, not recording) until
    /// <see cref="GetWarmGrabber"/> is called by SpiralloRecorder.
    /// </summary>
    Task WarmUpAsync(MeasurementMode mode, nint panelHandle, CancellationToken cancellationToken = default);

    /// <summary>
    /// Attempts to warm up the grabber if it is not already warmed up.
    /// Safe to call multiple times — returns immediately if IsWarmedUp is true.
    /// Used as a safety net by MainMeasurementViewController and SpiralloRecorder
    /// when startup warm-up was skipped or failed.
    /// </summary>
    Task EnsureWarmedUpAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns the warm grabber if available, or null if not yet warmed up.
    /// Returns null if the grabber has gone cold (PC shelter closed / connection lost).
    /// </summary>
    IBasicVideoGrabber? GetWarmGrabber();

    /// <summary>
    /// Whether the grabber successfully connected during startup warm-up.
    /// Returns false if connection failed or has not been attempted.
    /// </summary>
    Boolean IsWarmedUp { get; }

    /// <summary>
    /// The interface identifier used for the last successful warm-up connection.
    /// Returns null if IsWarmedUp is false.
    /// </summary>
    String? WarmUpInterface { get; }

    /// <summary>
    /// Clears the warmed flag when the connection has been closed by the Spirallo module.
    /// If no SpiralloRecorder is running, the grabber is left alive so that a future
    /// startup will re-establish the source.  Disposal happens only when a recording is
    /// in progress (the recorder's StopAsync will clean it up at that point).
    /// </summary>
    void Invalidate();
}

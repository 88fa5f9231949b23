using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features.Interfaces;

public interface ISpiralloRecorder
{
    /// <summary>
    /// Target file of the recording; may be null before a recording starts.
    /// </summary>
    string? FilePath { get; set; }
    /// <summary>
    /// Native window handle the preview renders into; set before InitAndStartPreview.
    /// </summary>
    IntPtr LiveVideoPanelHandle { get; set; }
    VideoRecordingType RecordingType { get; }

    /// <summary>
    /// Initializes the video grabber, starts preview playback, and attaches
    /// the frame trigger subscription for daily folder rotation.
    /// Must be called once before <see cref="Start"/> or <see cref="WaitForRecordingReadyAsync"/>.
    /// Delegates to <see cref="InitAndStartPreviewAsync"/> under the hood.
    /// </summary>
    void InitAndStartPreview();

    /// <summary>
    /// Initializes the video grabber, starts preview playback, and attaches
    /// the frame trigger subscription for daily folder rotation.
    /// Must be called once before <see cref="Start"/> or <see cref="WaitForRecordingReadyAsync"/>.
    /// </summary>
    Task InitAndStartPreviewAsync(CancellationToken cancellationToken);

    /// <summary>
    /// Requires InitAndStartPreview to have run first; begins recording for the given measurement.
    /// </summary>
    void Start(Measurement measurement);
    Task StartAsync(Measurement measurement, CancellationToken cancellationToken);

    /// <summary>
    /// Ends recording; per the Invalidate contract, StopAsync also disposes an invalidated grabber.
    /// </summary>
    void Stop();
    Task StopAsync(CancellationToken cancellationToken);

    /// <summary>
    /// Pause and Resume are meant for a running recording.
    /// </summary>
    void Pause();
    Task PauseAsync(CancellationToken cancellationToken);

    void Resume();
    Task ResumeAsync(CancellationToken cancellationToken);

    /// <summary>
    /// Waits until the grabber reports recording or scrubbing is enabled,
    /// or until the timeout expires.
    /// </summary>
    /// <param name="timeout">Maximum time to wait.</param>
    /// <param name="cancellationToken">Cancels the wait.</param>
    /// <returns>True if the grabber reached ready state before the timeout; otherwise false.</returns>
    Task<bool> WaitForRecordingReadyAsync(TimeSpan timeout, CancellationToken cancellationToken);
}

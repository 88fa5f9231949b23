/*
 * Adapts an IBasicVideoGrabber to ISpiralloRecorder. Each operation forwards to the grabber, and
 * any return code other than SAA_OK becomes an InvalidOperationException that names the operation.
 * The Async variants run the synchronous methods on the thread pool. The expected order is
 * InitAndStartPreview, then Start, optional Pause and Resume, then Stop, which throws unless Start
 * ran first. The pre-warm flag skips preview setup and keeps the grabber open after Stop.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Models;
using ValvaRia.VideoInterfaces;

namespace ValvaRia.Spirallo2.Features;

/// <summary>
/// Records video through an Ethernet H.264 video grabber.
/// </summary>
public class EthernetVideoSpiralloRecorder : ISpiralloRecorder
{
    private readonly IBasicVideoGrabber _recorder;
    private readonly bool _isPreWarmed;
    private readonly ILogger<EthernetVideoSpiralloRecorder>? _logger;
    /// <summary>
    /// Stays null until Start runs, and Stop relies on that to detect a missing Start.
    /// </summary>
    private Measurement _measurement = null!;
    /// <summary>
    /// Passed by reference to StartRecord, so FilePath reports whatever name the grabber leaves in
    /// it.
    /// </summary>
    private string _recordingFileName = string.Empty;

    /// <param name="isPreWarmed">
    /// True when the camera pipeline has already been initialised and the live view is
    /// already displayed. Init + StartDevice + StartLiveVideo are then skipped in
    /// InitAndStartPreview, and the grabber is not closed after Stop.
    /// </param>
    public EthernetVideoSpiralloRecorder(
        IBasicVideoGrabber videoGrabber,
        bool isPreWarmed = false,
        ILogger<EthernetVideoSpiralloRecorder>? logger = null)
    {
        _recorder = videoGrabber;
        _isPreWarmed = isPreWarmed;
        _logger = logger;
    }

    /// <summary>
    /// Handed to both Init and StartLiveVideo, so it must be set before InitAndStartPreview.
    /// </summary>
    public IntPtr LiveVideoPanelHandle { get; set; }

    public string FilePath
    {
        get => _recordingFileName;
        set => _recordingFileName = value;
    }

    public VideoRecordingType RecordingType => VideoRecordingType.Ethernet;

    public void InitAndStartPreview()
    {
        if (_isPreWarmed)
        {
            // The pipeline is already initialised and live view is already showing.
            return;
        }

        // The first failing step throws, and the later steps do not run.
        ThrowOnError(_recorder.Init(LiveVideoPanelHandle), nameof(_recorder.Init));
        ThrowOnError(_recorder.StartDevice(), nameof(_recorder.StartDevice));
        ThrowOnError(_recorder.StartLiveVideo(LiveVideoPanelHandle), nameof(_recorder.StartLiveVideo));
    }

    public Task InitAndStartPreviewAsync(CancellationToken cancellationToken)
    {
        // The token only prevents the task from starting; it does not interrupt the grabber call
        // once it is running.
        return Task.Run(InitAndStartPreview, cancellationToken);
    }

    public void Start(Measurement measurement)
    {
        _measurement = measurement;
        measurement.Status = MeasurementStatus.Recording;
        // StartTime is zero here, and EndTime is later taken from the grabber's RecordingTime.
        measurement.StartTime = TimeSpan.Zero;

        _recordingFileName = measurement.Paths.MeasurementFilePath;
        ThrowOnError(_recorder.StartRecord(ref _recordingFileName), nameof(_recorder.StartRecord));
    }

    public Task StartAsync(Measurement measurement, CancellationToken cancellationToken)
    {
        return Task.Run(() => Start(measurement), cancellationToken);
    }

    public void Stop()
    {
        if (_measurement == null)
        {
            throw new InvalidOperationException("Cannot stop: no measurement has been started.");
        }

        // RecordingTime is read before StopRecord, while the recording is still active.
        _measurement.EndTime = _recorder.RecordingTime;

        ThrowOnError(_recorder.StopRecord(), nameof(_recorder.StopRecord));

        // A pre-warmed grabber stays open so its live view keeps running.
        if (!_isPreWarmed)
        {
            _logger?.LogInformation("Closing non-pre-warmed video grabber after Stop to release its pipeline and port");
            _recorder.Close();
        }
    }

    public Task StopAsync(CancellationToken cancellationToken)
    {
        return Task.Run(Stop, cancellationToken);
    }

    public void Pause()
    {
        ThrowOnError(_recorder.PauseRecord(), nameof(_recorder.PauseRecord));
    }

    public Task PauseAsync(CancellationToken cancellationToken)
    {
        return Task.Run(Pause, cancellationToken);
    }

    public void Resume()
    {
        ThrowOnError(_recorder.ResumeRecord(), nameof(_recorder.ResumeRecord));
    }

    public Task ResumeAsync(CancellationToken cancellationToken)
    {
        return Task.Run(Resume, cancellationToken);
    }

    public Task<bool> WaitForRecordingReadyAsync(TimeSpan timeout, CancellationToken cancellationToken)
    {
        // Grabbers without IRecordingReadinessSignal count as ready at once, and the timeout is
        // then unused.
        if (_recorder is IRecordingReadinessSignal readinessSignal)
        {
            return readinessSignal.WaitForRecordingReadyAsync(timeout, cancellationToken);
        }

        return Task.FromResult(true);
    }

    private static void ThrowOnError(enmRetCodes ret, string operation)
    {
        if (ret != enmRetCodes.SAA_OK)
        {
            throw new InvalidOperationException($"{operation} failed with error code {ret}.");
        }
    }
}

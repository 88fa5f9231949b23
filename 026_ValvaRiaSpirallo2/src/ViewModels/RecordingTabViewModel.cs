/*
 * Drives the recording tab of a measurement UI. It starts, pauses, resumes and stops a hardware
 * recorder, then processes the captured video into a finished, failed or ready-for-processing
 * measurement. Selecting a measurement routes through the Apply*State helpers, which set the
 * button flags, the selection flags and the status texts the view binds to. A recording needs a
 * selected measurement and a call to StartMeasurementAsync before Pause, Resume or Stop, because
 * those act only on the recorder that Start stores in _currentRecorder. The stop, import,
 * reprocess and on-demand paths all run the same pattern: set Processing, run a processing
 * feature, persist the outcome, and in finally choose the completed or failed view. Every change
 * to CurrentViewState is reported to the recording state service.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using Microsoft.Extensions.Logging;
using ValvaRia.Interfaces;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Services;
using ValvaRia.Spirallo2.Providers.Interfaces;

namespace ValvaRia.Spirallo2.ViewModels
{
    /// <summary>
    /// View model for the recording tab.
    /// </summary>
    [POCOViewModel]
    public class RecordingTabViewModel
    {
        // for translation
        private const string CLASS_NAME = "ValvaRia.Spirallo2.ViewModels.RecordingTabViewModel";

        private readonly ILogger<RecordingTabViewModel> _logger;
        private readonly ITranslation _translation;
        private readonly IMeasurementProcessingFeatureFactory _measurementProcessingFeatureFactory;
        private readonly ISpiralloRecorderFactory _spiralloRecorderFactory;
        private readonly IVideoGrabberProvider _videoGrabberProvider;
        private readonly IModelDataProvider _modelDataProvider;
        private readonly IWinFormsDialogService _dialogService;
        private readonly IMeasurementImportFeature _importFeature;
        private readonly IReprocessingEligibilityChecker _eligibilityChecker;
        private readonly IVideoDurationProvider _videoDurationProvider;
        private readonly IRecordingStateService _recordingStateService;
        private readonly IMeasurementSettingsProvider? _measurementSettingsProvider;
        private readonly ISpiralloMqttPublisher? _mqttPublisher;
        /// <summary>
        /// Recorder created by the most recent successful StartMeasurementAsync. Stop and a failed
        /// start set it back to null. Pause, Resume and Stop skip the recorder call when it is null
        /// but still update the UI flags.
        /// </summary>
        private ISpiralloRecorder? _currentRecorder;
        /// <summary>
        /// Folder of the last video picked for import. It stays null until a picked file is
        /// confirmed to exist, so the first import dialog opens at the measurement's project
        /// directory.
        /// </summary>
        private string? _lastUsedVideoDirectory;
        /// <summary>
        /// Limit passed to WaitForRecordingReadyAsync on both start and resume. If the recorder
        /// does not confirm within 10 seconds, the operation reports false.
        /// </summary>
        private static readonly TimeSpan HANDSHAKE_TIMEOUT = TimeSpan.FromSeconds(10);
        /// <summary>
        /// Settings object shared with the rest of the program. StartMeasurementAsync writes
        /// calibration Slope and Intercept into it, so those values stay in effect for later reads.
        /// The constructor subscribes to its PropertyChanged event.
        /// </summary>
        private SpiralloSettings _settings;

        // ViewModel Properties
        public virtual bool CanStart { get; set; }
        public virtual bool CanPause { get; set; }
        public virtual bool CanStop { get; set; }
        /// <summary>
        /// Reset to 0 whenever a processing run begins, in stop, import, reprocess and on-demand.
        /// </summary>
        public virtual int OverallProgress { get; set; }
        public virtual MeasurementMode CurrentMode { get; set; }
        /// <summary>
        /// A change runs OnCurrentViewStateChanged through the POCO On…Changed naming convention.
        /// That callback derives IsNotMeasuring, tells the recording state service whether a
        /// recording is running, and refreshes the empty-state texts when the value becomes Empty.
        /// </summary>
        public virtual RecordingViewState CurrentViewState { get; set; }
        public virtual bool IsPaused { get; set; }
        public virtual bool HasSelectedMeasurement { get; set; }
        /// <summary>
        /// Unlike the other properties it is not virtual, so the POCO view model raises no change
        /// notification for it. Both warm-up methods return without doing anything while it is
        /// zero.
        /// </summary>
        public nint LiveVideoPanelHandle { get; set; }
        /// <summary>
        /// A change runs OnSelectedMeasurementChanged. The processing methods hold their own
        /// reference and compare it with this property in finally, so a selection change during a
        /// long await does not get the finished measurement's view.
        /// </summary>
        public virtual Measurement? SelectedMeasurement { get; set; }
        public virtual bool IsCompletedMeasurementSelected { get; set; }
        public virtual bool CanReprocess { get; set; }
        public virtual string? ReprocessingBlockedReason { get; set; }
        public virtual bool IsFailedMeasurementSelected { get; set; }
        /// <summary>
        /// True only when the failed view is shown and the eligibility checker rejects
        /// reprocessing.
        /// </summary>
        public virtual bool CanStartAfterFailure { get; set; }
        public virtual bool IsReadyForProcessingMeasurementSelected { get; set; }
        public virtual bool CanProcessOnDemand { get; set; }
        public virtual string ProcessingStatus { get; set; } = string.Empty;
        public virtual string EstimatedTimeRemaining { get; set; } = "--:--";
        /// <summary>
        /// Starts true because the initial view state is Empty. Afterwards it is false only while
        /// CurrentViewState is Recording.
        /// </summary>
        public virtual bool IsNotMeasuring { get; set; } = true;
        public virtual string EmptyStateDescription { get; set; } = string.Empty;
        public virtual string EmptyStateTitle { get; set; } = string.Empty;
        /// <summary>
        /// Gets or sets the description shown in CompletedState after measurement completion.
        /// </summary>
        public virtual string CompletedStateDescription { get; set; } = string.Empty;
        /// <summary>
        /// Gets or sets the description shown in FailedState, including the failure reason and retry hint.
        /// </summary>
        public virtual string FailedStateDescription { get; set; } = string.Empty;
        /// <summary>
        /// Gets or sets the description shown in ReadyForProcessingState.
        /// </summary>
        public virtual string ReadyForProcessingStateDescription { get; set; } = string.Empty;
        /// <summary>
        /// Gets or sets whether the user must manually start the measurement.
        /// Disabled when the application is configured to auto-start via MQTT integration.
        /// </summary>
        public virtual bool IsManualStartEnabled { get; set; } = true;

        // Parameterless constructor
        public RecordingTabViewModel()
        {
        }

        /// <summary>
        /// The logger is not null-checked, which is why every log call uses ?.; the measurement
        /// settings provider and the MQTT publisher are also optional. Every other dependency
        /// throws ArgumentNullException when null. The directoryService argument is accepted but
        /// not stored.
        /// </summary>
        public RecordingTabViewModel(
            ILogger<RecordingTabViewModel> logger,
            ITranslation translation,
            IMeasurementProcessingFeatureFactory measurementProcessingFeatureFactory,
            ISpiralloRecorderFactory spiralloRecorderFactory,
            IVideoGrabberProvider videoGrabberProvider,
            IModelDataProvider modelDataProvider,
            IWinFormsDialogService dialogService,
            IMeasurementImportFeature importFeature,
            IReprocessingEligibilityChecker eligibilityChecker,
            IVideoDurationProvider videoDurationProvider,
            SpiralloSettings settings,
            IMeasurementDirectoryService directoryService,
            IRecordingStateService recordingStateService,
            IMeasurementSettingsProvider? measurementSettingsProvider = null,
            ISpiralloMqttPublisher? mqttPublisher = null)
        {
            _logger = logger;
            _translation = translation ?? throw new ArgumentNullException(nameof(translation));
            _measurementProcessingFeatureFactory = measurementProcessingFeatureFactory ?? throw new ArgumentNullException(nameof(measurementProcessingFeatureFactory));
            _spiralloRecorderFactory = spiralloRecorderFactory ?? throw new ArgumentNullException(nameof(spiralloRecorderFactory));
            _videoGrabberProvider = videoGrabberProvider ?? throw new ArgumentNullException(nameof(videoGrabberProvider));
            _modelDataProvider = modelDataProvider ?? throw new ArgumentNullException(nameof(modelDataProvider));
            _dialogService = dialogService ?? throw new ArgumentNullException(nameof(dialogService));
            _importFeature = importFeature ?? throw new ArgumentNullException(nameof(importFeature));
            _eligibilityChecker = eligibilityChecker ?? throw new ArgumentNullException(nameof(eligibilityChecker));
            _settings = settings ?? throw new ArgumentNullException(nameof(settings));
            _videoDurationProvider = videoDurationProvider ?? throw new ArgumentNullException(nameof(videoDurationProvider));
            _recordingStateService = recordingStateService ?? throw new ArgumentNullException(nameof(recordingStateService));
            _measurementSettingsProvider = measurementSettingsProvider;
            _mqttPublisher = mqttPublisher;

            // Initial mode is Laser and the view starts empty. All three recorder buttons stay off
            // until OnSelectedMeasurementChanged turns Start on.
            CurrentMode = MeasurementMode.Laser;
            CurrentViewState = RecordingViewState.Empty;
            // Txt takes the class name as a context, a key, the default text and format arguments.
            // The same call shape is used for every user-visible string in this class.
            ProcessingStatus = _translation.Txt(CLASS_NAME, "TxtReady", "Ready", Array.Empty<object>());
            CanStart = false; // Disabled until a measurement is selected
            CanPause = false; // Disabled until a measurement is selected
            CanStop = false; // Disabled until a measurement is selected

            // When MQTT auto-trigger is enabled, the Start button must stay disabled
            // so measurements are started by MQTT messages, not manually.
            IsManualStartEnabled = !_settings.EnableMqttAutoTrigger;
            // The settings object now holds a reference to this view model through the handler
            // until OnDestroy removes it.
            _settings.PropertyChanged += OnSettingsPropertyChanged;
            // No measurement is selected yet, so this sets the title to the "No Measurement
            // Selected" text and leaves the description empty.
            UpdateEmptyStateDescription();

            // Warm-up is intentionally deferred to the UI control (after the LibVLC panel handle
            // is available), so the recorder does not start before LiveVideoPanelHandle is set.
        }

        /// <summary>
        /// Unsubscribes from settings change notifications.
        /// </summary>
        public void OnDestroy()
        {
            // Must mirror the subscription made in the parameterized constructor. An instance
            // built with the parameterless constructor has a null _settings, so this would throw
            // there.
            _settings.PropertyChanged -= OnSettingsPropertyChanged;
        }

        /// <summary>
        /// Only EnableMqttAutoTrigger is watched. Other settings are read directly from _settings
        /// each time they are used.
        /// </summary>
        private void OnSettingsPropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SpiralloSettings.EnableMqttAutoTrigger))
            {
                IsManualStartEnabled = !_settings.EnableMqttAutoTrigger;
            }
        }

        /// <summary>
        /// Pre-warms the video grabber for the current mode in the background.
        /// Safe to call from the UI thread after the panel handle is available.
        /// </summary>
        public virtual async Task WarmUpVideoGrabberAsync(CancellationToken cancellationToken = default)
        {
            // ToF mode has no video grabber to warm up, so the method ends at once.
            if (CurrentMode == MeasurementMode.ToF)
            {
                return;
            }

            // Without a panel handle there is nothing to bind live video to, so the call does
            // nothing. It can simply be called again once the handle is set.
            if (LiveVideoPanelHandle == IntPtr.Zero)
            {
                return;
            }

            // Any exception, including cancellation, is logged as an error and swallowed. The
            // returned task therefore always completes normally.
            try
            {
                await _videoGrabberProvider.WarmUpAsync(CurrentMode, LiveVideoPanelHandle, cancellationToken);
                _logger?.LogInformation("Video grabber pre-warmed for mode {Mode}", CurrentMode);
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Failed to pre-warm video grabber for mode {Mode}", CurrentMode);
            }
        }

        /// <summary>
        /// Re-runs warm-up when the panel is (re)created after the first warm-up,
        /// so live view uses the current mode and settings. Only invalidates and
        /// re-warms when we are in EmptyState (no active recording/playback).
        /// </summary>
        public virtual async Task RefreshVideoGrabberWarmUpAsync(CancellationToken cancellationToken = default)
        {
            // Besides ToF, this also refuses to run outside the Empty view, so an active recording
            // or processing run keeps its current grabber.
            if (CurrentMode == MeasurementMode.ToF || CurrentViewState != RecordingViewState.Empty)
            {
                return;
            }

            if (LiveVideoPanelHandle == IntPtr.Zero)
            {
                return;
            }

            try
            {
                // Invalidate runs before WarmUpAsync, so the warm-up that follows uses the current
                // CurrentMode and LiveVideoPanelHandle instead of any earlier state.
                _videoGrabberProvider.Invalidate();
                await _videoGrabberProvider.WarmUpAsync(CurrentMode, LiveVideoPanelHandle, cancellationToken);
                _logger?.LogInformation("Video grabber warm-up refreshed for mode {Mode}", CurrentMode);
            }
            catch (OperationCanceledException)
            {
                _logger?.LogInformation("Video grabber warm-up refresh cancelled for mode {Mode}", CurrentMode);
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Failed to refresh video grabber warm-up for mode {Mode}", CurrentMode);
            }
        }

        /// <summary>
        /// Fire-and-forget entry point for user-triggered recording.
        /// Delegates to <see cref="StartMeasurementAsync"/>.
        /// </summary>
        public async void StartMeasurement()
        {
            // Because the wrapper is async void, its Boolean result is discarded. Any exception,
            // such as the InvalidOperationException for a missing selection, is raised on the
            // synchronization context instead of reaching a caller.
            await StartMeasurementAsync();
        }

        /// <summary>
        /// Starts the measurement.
        /// </summary>
        /// <returns><c>true</c> when the recorder confirmed readiness; <c>false</c> when it did not,
        /// which means no feedback should be sent to a caller waiting for it.</returns>
        public virtual async Task<bool> StartMeasurementAsync()
        {
            // Precondition: a measurement must be selected. Unlike import, reprocess and
            // on-demand, which only log, this method throws.
            if (SelectedMeasurement == null)
            {
                throw new InvalidOperationException("Cannot start measurement: no measurement is selected.");
            }

            // The token source is stored on the measurement itself, so code holding the
            // measurement can cancel every await in the start sequence. It is set back to null
            // once the readiness wait has returned.
            SelectedMeasurement.RecordingStartCancellationTokenSource = new CancellationTokenSource();
            var cancellationToken = SelectedMeasurement.RecordingStartCancellationTokenSource.Token;

            _logger?.LogInformation("Starting measurement in {Mode} mode", CurrentMode);

            // The UI switches to Recording before any hardware work. Through
            // OnCurrentViewStateChanged this already reports recording to the state service, and
            // ApplyStartFailedState reverts it on every failure path below.
            CurrentViewState = RecordingViewState.Recording;
            CanStart = false;
            CanPause = true;
            CanStop = true;
            IsPaused = false;

            try
            {
                // Warm-up is ensured before the recorder is created. If either step throws, the
                // method reverts the UI and returns false without touching the measurement.
                await _videoGrabberProvider.EnsureWarmedUpAsync(cancellationToken);
                _currentRecorder = await _spiralloRecorderFactory.CreateAsync(CurrentMode, cancellationToken);
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Failed to create recorder for mode {Mode}", CurrentMode);
                ApplyStartFailedState();
                return false;
            }

            // Set the viewport handle
            _currentRecorder.LiveVideoPanelHandle = LiveVideoPanelHandle;

            // Set the recording type of the selected measurement
            SelectedMeasurement.RecordingType = _settings.VideoRecordingHdmiOrEthernet;

            // Set the camera model of the selected measurement
            SelectedMeasurement.SelectedCamera = _settings.CameraModel;

            // If camera calibration is enabled and the measurement has stored slope/intercept, use those.
            // The resulting settings are then saved for the measurement.
            if (_settings.EnableCameraCalibration
                && SelectedMeasurement.CalibrationSlope is double calibSlope
                && SelectedMeasurement.CalibrationIntercept is double calibIntercept)
            {
                // Example: calibration enabled, slope 1.2 and intercept 0.5 stored on the
                // measurement → _settings.Slope becomes 1.2 and _settings.Intercept becomes 0.5.
                // If either stored value is null, the settings keep their current values.
                _settings.Slope = calibSlope;
                _settings.Intercept = calibIntercept;
            }

            // This runs before recording starts, so the settings saved for the measurement include
            // any calibration just applied. Stop later reads them back through
            // LoadMeasurementSettings. Nothing is saved when no provider was injected.
            _measurementSettingsProvider?.SaveMeasurementSettings(SelectedMeasurement.Paths, _settings);

            bool ready;
            // The order is preview, start, then the readiness handshake. Any exception stops and
            // releases the recorder, reverts the UI and returns false.
            try
            {
                // Start recording
                await _currentRecorder.InitAndStartPreviewAsync(cancellationToken);
                await _currentRecorder.StartAsync(SelectedMeasurement, cancellationToken);

                // False means the recorder did not confirm readiness within HANDSHAKE_TIMEOUT.
                ready = await _currentRecorder.WaitForRecordingReadyAsync(HANDSHAKE_TIMEOUT, cancellationToken);
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Failed to start recording for mode {Mode}", CurrentMode);
                await StopAndReleaseRecorderAfterFailedStartAsync();
                ApplyStartFailedState();
                return false;
            }
            SelectedMeasurement.RecordingStartCancellationTokenSource = null;

            // On a timeout the status text explains the failure, the recorder is stopped and
            // dropped, and the buttons revert. No feedback is published, which matches the false
            // return.
            if (!ready)
            {
                _logger?.LogError("Recording did not become ready within the handshake timeout");
                ProcessingStatus = _translation.Msg(CLASS_NAME, "MsgRecordingNotReady", "Recording did not start in time", Array.Empty<object>());
                await StopAndReleaseRecorderAfterFailedStartAsync();
                ApplyStartFailedState();
                return false;
            }

            // Feedback goes out only after a confirmed handshake.
            await PublishRecordingFeedbackAsync();
            return true;
        }

        /// <summary>
        /// Publishes readiness feedback over MQTT.
        /// Called after every successful recorder ready handshake, including resume after pause.
        /// </summary>
        private async Task PublishRecordingFeedbackAsync()
        {
            // The publisher is optional; without it, a successful start or resume simply publishes
            // nothing.
            if (_mqttPublisher == null)
            {
                return;
            }

            await _mqttPublisher.PublishFeedbackReadyAsync();
            _logger?.LogInformation("Published recording feedback");
        }

        /// <summary>
        /// After a failed start: the view is empty, Start is on again, Pause and Stop are off.
        /// </summary>
        private void ApplyStartFailedState()
        {
            // Setting Empty runs OnCurrentViewStateChanged, which reports "not recording" and
            // refreshes the empty-state texts. Start is enabled again so the user can retry.
            CurrentViewState = RecordingViewState.Empty;
            CanStart = true;
            CanPause = false;
            CanStop = false;
        }

        /// <summary>
        /// Cleans up after a failed start. It uses CancellationToken.None so a cancelled start
        /// token cannot cut the stop short, logs any stop error, and clears _currentRecorder in
        /// finally even when StopAsync throws.
        /// </summary>
        private async Task StopAndReleaseRecorderAfterFailedStartAsync()
        {
            if (_currentRecorder == null)
            {
                return;
            }

            try
            {
                await _currentRecorder.StopAsync(CancellationToken.None);
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Error stopping recorder after failed start");
            }
            finally
            {
                _currentRecorder = null;
            }
        }

        /// <summary>
        /// Pauses the measurement.
        /// </summary>
        public virtual async Task PauseMeasurement()
        {
            // Precondition: a measurement must be selected, otherwise this throws.
            if (SelectedMeasurement == null)
            {
                throw new InvalidOperationException("Cannot pause measurement: no measurement is selected.");
            }

            // A fresh token source is used for each pause and cleared at the end. If PauseAsync
            // throws, the exception propagates, the flags below are not applied and the source
            // stays set.
            SelectedMeasurement.RecordingPauseCancellationTokenSource = new CancellationTokenSource();
            _logger?.LogInformation("Pausing measurement");
            // Without a recorder, the UI still switches to the paused state.
            if (_currentRecorder != null)
            {
                await _currentRecorder.PauseAsync(SelectedMeasurement.RecordingPauseCancellationTokenSource.Token);
            }

            // After a pause, Stop stays enabled and Start acts as resume, while Pause is disabled.
            IsPaused = true;
            CanStart = true; // Resume option
            CanPause = false;
            ProcessingStatus = _translation.Txt(CLASS_NAME, "TxtPaused", "Paused", Array.Empty<object>());
            SelectedMeasurement.RecordingPauseCancellationTokenSource = null;
        }

        /// <summary>
        /// Resumes the measurement.
        /// </summary>
        /// <returns><c>true</c> when the recorder confirmed readiness; <c>false</c> otherwise.</returns>
        public async Task<bool> ResumeMeasurementAsync()
        {
            if (SelectedMeasurement == null)
            {
                throw new InvalidOperationException("Cannot resume measurement: no measurement is selected.");
            }

            // Same token-source pattern as pause. The source is cleared whether or not the
            // handshake succeeds, but not if ResumeAsync or the wait throws.
            SelectedMeasurement.RecordingResumeCancellationTokenSource = new CancellationTokenSource();
            var cancellationToken = SelectedMeasurement.RecordingResumeCancellationTokenSource.Token;

            _logger?.LogInformation("Resuming measurement");

            // Defaults to true, so without a recorder the resume counts as successful and feedback
            // is still published.
            var ready = true;
            if (_currentRecorder != null)
            {
                await _currentRecorder.ResumeAsync(cancellationToken);
                ready = await _currentRecorder.WaitForRecordingReadyAsync(HANDSHAKE_TIMEOUT, cancellationToken);
            }

            SelectedMeasurement.RecordingResumeCancellationTokenSource = null;

            // On a timeout the paused flags are left as they were, so IsPaused and CanStart stay
            // true. Only the status text changes, and the method returns false.
            if (!ready)
            {
                _logger?.LogError("Recording did not resume within the handshake timeout");
                ProcessingStatus = _translation.Msg(CLASS_NAME, "MsgRecordingNotResumed", "Recording did not resume in time", Array.Empty<object>());
                return false;
            }

            IsPaused = false;
            CanStart = false;
            CanPause = true;
            CanStop = true;
            ProcessingStatus = _translation.Txt(CLASS_NAME, "TxtRecording", "Recording", Array.Empty<object>());
            await PublishRecordingFeedbackAsync();
            return true;
        }

        /// <summary>
        /// Stops the measurement and starts processing.
        /// </summary>
        public virtual async Task StopMeasurement(Action<int> updateProgressPercent)
        {
            // Sequence: stop the recorder, keep its file path and recording type, drop the
            // recorder, optionally attach calibration, then run a chain of checks. Each check ends
            // in Failed or ReadyForProcessing, and only when all pass does processing run. The
            // first failing check wins.
            if (SelectedMeasurement == null)
            {
                throw new InvalidOperationException("Cannot stop measurement: no measurement is selected.");
            }

            // Token source for the stop call, stored on the measurement like those for start,
            // pause and resume.
            SelectedMeasurement.RecordingStopCancellationTokenSource = new CancellationTokenSource();

            _logger?.LogInformation("Stopping measurement");

            if (_currentRecorder != null)
            {
                await _currentRecorder.StopAsync(SelectedMeasurement.RecordingStopCancellationTokenSource.Token);
            }
            IsPaused = false;

            // Start processing
            ProcessingStatus = _translation.Txt(CLASS_NAME, "TxtProcessing", "Processing", Array.Empty<object>());
            EstimatedTimeRemaining = _translation.Txt(CLASS_NAME, "TxtCalculating", "Calculating...", Array.Empty<object>());
            OverallProgress = 0;

            // Path and recording type must be read before _currentRecorder is cleared two lines
            // below. With no recorder, filePath is empty and the stop ends in the missing-video
            // branch, unless the pipe-change check fails first.
            var filePath = _currentRecorder?.FilePath ?? string.Empty;
            var recordingType = _currentRecorder?.RecordingType ?? default;

            _currentRecorder = null;

            // The processing feature is created once for the current mode. The calibration step
            // and the processing run below both use it.
            var processingFeature = _measurementProcessingFeatureFactory.Create(CurrentMode);

            // Calibration is attached only when auto-processing is off and both the video and a
            // .txt file next to it exist. For example, rec/video.mp4 needs rec/video.txt, as
            // produced by Path.ChangeExtension.
            if (!_settings.AutoProcessMeasurementAfterRecording
                && !string.IsNullOrWhiteSpace(filePath)
                && File.Exists(filePath)
                && File.Exists(Path.ChangeExtension(filePath, ".txt")))
            {
                try
                {
                    // The loaded settings are null when no settings provider was injected. Any
                    // exception here is only logged, and the stop continues.
                    var calibrationSettings = _measurementSettingsProvider?.LoadMeasurementSettings(SelectedMeasurement.Paths);
                    processingFeature.AddCalibrationInformation(filePath, recordingType, calibrationSettings);
                }
                catch (Exception ex)
                {
                    _logger?.LogError(
                        ex,
                        "Failed to prepare VIF calibration for measurement {MeasurementId}; deferring to processing.",
                        SelectedMeasurement.MeasurementId);
                }
            }

            // Validate pipe state recording before processing
            if (_recordingStateService.DataChangedDuringRecording)
            {
                // This check runs before any file check, so even a valid recording is not
                // processed when the section or project changed. The measurement becomes Failed
                // with ProcessingNotRun.
                _logger?.LogInformation("Section or project changed during recording. Skipping processing.");
                SelectedMeasurement.Status = MeasurementStatus.Failed;
                SelectedMeasurement.FailureReason = nameof(FailureReasonCode.ProcessingNotRun);
                SelectedMeasurement.RecordingStopCancellationTokenSource = null;
                CurrentViewState = RecordingViewState.Empty;
                try
                {
                    await _modelDataProvider.UpdateMeasurementAsync(SelectedMeasurement);
                }
                catch (Exception ex)
                {
                    _logger?.LogError(ex, "Failed to persist Failed status for measurement {MeasurementId}. Processing not triggered, because pipe has been changed during recording", SelectedMeasurement.MeasurementId);
                }
                // The status line uses the display text of the failure code. ApplyFailedState then
                // builds FailedStateDescription from the FailureReason string set above.
                ProcessingStatus = FailureReasonCodeExtensions.ToDisplayText(FailureReasonCode.ProcessingNotRun, _translation);
                ApplyFailedState();
                return;
            }

            // Covers an empty path, meaning no recorder or no file path reported, as well as a
            // path whose file is gone.
            if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
            {
                _logger?.LogError("Cannot process measurement: recording file path is invalid or file does not exist. FilePath='{FilePath}'", filePath ?? "<null>");
                ProcessingStatus = _translation.Msg(CLASS_NAME, "MsgVideoFileMissing", "Error: video file missing", Array.Empty<object>());
                SelectedMeasurement.Status = MeasurementStatus.Failed;
                // This literal equals nameof(FailureReasonCode.VideoFileMissing), which the
                // on-demand path uses, so both paths store the same reason text.
                SelectedMeasurement.FailureReason = "VideoFileMissing";
                try
                {
                    await _modelDataProvider.UpdateMeasurementAsync(SelectedMeasurement);
                }
                catch (Exception ex)
                {
                    _logger?.LogError(ex, "Failed to persist Failed status for measurement {MeasurementId}.", SelectedMeasurement.MeasurementId);
                }
                CurrentViewState = RecordingViewState.Empty;
                ApplyFailedState();
                return;
            }

            // Persist the relative video file path.
            SelectedMeasurement.VideoRelativePath = SelectedMeasurement.Paths?.VideoFileRelativePath;

            // The relative path comes from the measurement's Paths rather than the recorder. If
            // Paths is null or gives no relative path, the measurement fails as VideoFileMissing
            // even though the file exists on disk.
            if (string.IsNullOrWhiteSpace(SelectedMeasurement.VideoRelativePath))
            {
                SelectedMeasurement.Status = MeasurementStatus.Failed;
                SelectedMeasurement.FailureReason = "VideoFileMissing";
                ProcessingStatus = _translation.Msg(CLASS_NAME, "MsgVideoFileMissing", "Error: video file missing", Array.Empty<object>());
                try
                {
                    await _modelDataProvider.UpdateMeasurementAsync(SelectedMeasurement);
                }
                catch (Exception ex)
                {
                    _logger?.LogError(ex, "Failed to persist Failed status for measurement {MeasurementId}.", SelectedMeasurement.MeasurementId);
                }
                CurrentViewState = RecordingViewState.Empty;
                SelectedMeasurement.RecordingStopCancellationTokenSource = null;
                ApplyFailedState();
                return;
            }

            // Recording mode: no media link exists.
            SelectedMeasurement.LinkedObservationMediaId = null;

            // With auto-processing off, the measurement is stored as ReadyForProcessing.
            // ProcessMeasurementOnDemandAsync can process it later.
            if (!_settings.AutoProcessMeasurementAfterRecording)
            {
                SelectedMeasurement.Status = MeasurementStatus.ReadyForProcessing;
                SelectedMeasurement.FailureReason = null;
                try
                {
                    await _modelDataProvider.UpdateMeasurementAsync(SelectedMeasurement);
                }
                catch (Exception ex)
                {
                    // If the save fails, the measurement is marked Failed in memory only, since
                    // that status is not persisted, and the failed view is shown with the
                    // exception message.
                    _logger?.LogError(ex, "Failed to persist ReadyForProcessing status for measurement {MeasurementId}.", SelectedMeasurement.MeasurementId);
                    SelectedMeasurement.Status = MeasurementStatus.Failed;
                    SelectedMeasurement.FailureReason = nameof(FailureReasonCode.ProcessingNotRun);
                    ProcessingStatus = _translation.Msg(CLASS_NAME, "MsgError", "Error: {0}", ex.Message);
                    CurrentViewState = RecordingViewState.Empty;
                    SelectedMeasurement.RecordingStopCancellationTokenSource = null;
                    ApplyFailedState();
                    return;
                }

                ProcessingStatus = _translation.Txt(CLASS_NAME, "TxtReadyForProcessing", "Ready for Processing", Array.Empty<object>());
                CurrentViewState = RecordingViewState.Empty;
                SelectedMeasurement.RecordingStopCancellationTokenSource = null;
                ApplyReadyForProcessingState();
                return;
            }

            // A local reference is kept so that finally updates the same object even if
            // SelectedMeasurement changes during the awaits below.
            var measurement = SelectedMeasurement;
            CurrentViewState = RecordingViewState.Processing;

            try
            {
                // Processing status is set in memory only. It is persisted together with the
                // outcome, unlike the reprocess path, which saves it first.
                measurement.Status = MeasurementStatus.Processing;
                measurement.FailureReason = null;

                // Duration is read from the video file for every mode except ToF.
                if (CurrentMode != MeasurementMode.ToF)
                {
                    measurement.Duration = await _videoDurationProvider.GetVideoDurationAsync(filePath);
                }

                var result = await processingFeature.ExecuteAsync(measurement, filePath, recordingType, updateProgressPercent);

                if (result.IsSuccess)
                {
                    measurement.Status = MeasurementStatus.Completed;
                    await _modelDataProvider.UpdateMeasurementAsync(measurement);
                    _logger?.LogInformation("Measurement processing completed successfully for measurement {MeasurementId}.", measurement.MeasurementId);
                }
                else
                {
                    measurement.Status = MeasurementStatus.Failed;
                    // The failure code may be null. ApplyFailedState then has no reason line and
                    // uses the eligibility text instead.
                    measurement.FailureReason = result.FailureReason?.ToString();
                    await _modelDataProvider.UpdateMeasurementAsync(measurement);
                    ProcessingStatus = GetProcessingFailureMessage(result);
                    _logger?.LogError("Measurement processing failed for measurement {MeasurementId}.", measurement.MeasurementId);
                }
            }
            catch (Exception ex)
            {
                measurement.Status = MeasurementStatus.Failed;
                measurement.FailureReason = nameof(FailureReasonCode.ProcessingFailed);
                ProcessingStatus = _translation.Msg(CLASS_NAME, "MsgError", "Error: {0}", ex.Message);
                _logger?.LogError(ex, "Error during measurement processing for measurement {MeasurementId}.", measurement.MeasurementId);
                // Persist Failed status directly — do not delegate to ApplyFailedState()
                // which relies on CheckReprocessingEligibility() and can itself throw.
                try
                {
                    await _modelDataProvider.UpdateMeasurementAsync(measurement);
                }
                catch (Exception saveEx)
                {
                    _logger?.LogError(saveEx, "Failed to persist Failed status for measurement {MeasurementId}.", measurement.MeasurementId);
                }
            }
            finally
            {
                // While the measurement is still selected, this decides the final view from its
                // status alone. Every outcome other than Completed (result failure, exception, or
                // failed save) ends in the failed view.
                if (ReferenceEquals(SelectedMeasurement, measurement))
                {
                    if (measurement.Status == MeasurementStatus.Completed)
                    {
                        ApplyCompletedState();
                    }
                    else
                    {
                        ApplyFailedState();
                    }
                }

                // Empty is assigned after the Apply*State call, so the empty-state refresh
                // triggered here sees the final flags. This happens even when the selection
                // changed during processing.
                CurrentViewState = RecordingViewState.Empty;
                measurement.RecordingStopCancellationTokenSource = null;
            }
        }
        /// <summary>
        /// Resets ViewState and button state after Stop when the measurement is not yet processed
        /// (e.g. recording was cancelled or stop was called without completing processing).
        /// If processing completed, the state is left unchanged (Completed/Failed block).
        /// </summary>
        public virtual void ResetStateAfterStop()
        {
            // Makes sure the view returns to Empty in any case, which in turn reports "not
            // recording".
            if (CurrentViewState != RecordingViewState.Empty)
            {
                CurrentViewState = RecordingViewState.Empty;
            }

            // Buttons are reset only when none of the completed, failed or ready-for-processing
            // flags is set. For example, after a stop that left ReadyForProcessing, the flag is
            // true and Start stays disabled.
            if (!IsCompletedMeasurementSelected && !IsFailedMeasurementSelected && !IsReadyForProcessingMeasurementSelected)
            {
                CanStart = true;
                CanPause = false;
                CanStop = false;
            }
        }
        /// <summary>
        /// Imports an existing measurement for the selected measurement ID via a video file selection dialog and starts SPIRALLO processing.
        /// Fire-and-forget async wrapper with a no-op progress callback.
        /// </summary>
        public async void ImportMeasurement() => await ImportMeasurementAsync(_ => { });

        /// <summary>
        /// Opens a video file selection dialog and imports the selected file into the currently selected measurement.
        /// Orchestrates dialog, file-existence check, import feature, and subsequent processing.
        /// Progress is reported via <paramref name="updateProgressPercent"/> only in mode-specific processing.
        /// </summary>
        public async Task ImportMeasurementAsync(Action<int> updateProgressPercent)
        {
            // Import precondition failures are logged and end the call quietly, unlike
            // StartMeasurementAsync, which throws.
            if (SelectedMeasurement == null)
            {
                _logger?.LogError("Cannot import measurement: no measurement is selected.");
                return;
            }

            var projectRootPath = SelectedMeasurement.Paths?.ProjectDirectory;
            if (string.IsNullOrWhiteSpace(projectRootPath))
            {
                _logger?.LogError("Cannot import measurement: project path is not configured.");
                return;
            }

            // Reuses the folder of the previous import when there is one, otherwise the project
            // directory.
            var initialDirectory = _lastUsedVideoDirectory ?? projectRootPath;
            // A false result means the dialog was closed without a choice; only a debug message is
            // written.
            if (!_dialogService.TryPickVideoFile(initialDirectory, out var selectedFilePath))
            {
                _logger?.LogDebug("Import measurement cancelled by user.");
                return;
            }

            if (!File.Exists(selectedFilePath))
            {
                _logger?.LogError("Selected video file does not exist: {FilePath}", selectedFilePath);
                return;
            }

            // The folder is remembered only after the file is confirmed to exist.
            _lastUsedVideoDirectory = Path.GetDirectoryName(selectedFilePath);

            MeasurementImportResult importResult;
            try
            {
                // An exception from the import feature marks the measurement Failed with
                // ImportFailed. A result that reports failure is handled separately below.
                importResult = await _importFeature.ImportAsync(selectedFilePath, SelectedMeasurement);
            }
            catch (Exception ex)
            {
                SelectedMeasurement.Status = MeasurementStatus.Failed;
                SelectedMeasurement.FailureReason = nameof(FailureReasonCode.ImportFailed);
                ProcessingStatus = _translation.Msg(CLASS_NAME, "MsgError", "Error: {0}", ex.Message);
                _logger?.LogError(ex, "Failed to import measurement video for measurement {MeasurementId}.", SelectedMeasurement.MeasurementId);
                try
                {
                    await _modelDataProvider.UpdateMeasurementAsync(SelectedMeasurement);
                }
                catch (Exception saveEx)
                {
                    _logger?.LogError(saveEx, "Failed to persist Failed status for measurement {MeasurementId}.", SelectedMeasurement.MeasurementId);
                }
                ApplyFailedState();
                return;
            }

            if (!importResult.IsSuccess)
            {
                SelectedMeasurement.Status = MeasurementStatus.Failed;
                // Falls back to ImportFailed when the result carries no code. The status line here
                // is built by plain concatenation instead of a translation call.
                SelectedMeasurement.FailureReason = importResult.FailureReason?.ToString() ?? nameof(FailureReasonCode.ImportFailed);
                ProcessingStatus = "Error: " + importResult.ErrorDescription;
                _logger?.LogError("Import failed for measurement {MeasurementId}: {Error}", SelectedMeasurement.MeasurementId, importResult.ErrorDescription);
                try
                {
                    await _modelDataProvider.UpdateMeasurementAsync(SelectedMeasurement);
                }
                catch (Exception saveEx)
                {
                    _logger?.LogError(saveEx, "Failed to persist Failed status for measurement {MeasurementId}.", SelectedMeasurement.MeasurementId);
                }
                ApplyFailedState();
                return;
            }

            // Processing uses the path returned by the import feature, which may differ from the
            // file the user picked.
            var videoPathForProcessing = importResult.VideoPathForProcessing;
            var measurement = SelectedMeasurement;

            // Import confirmed: enter processing state, matching the live-recording path.
            CurrentViewState = RecordingViewState.Processing;
            ProcessingStatus = _translation.Txt(CLASS_NAME, "TxtProcessing", "Processing", Array.Empty<object>());
            EstimatedTimeRemaining = _translation.Txt(CLASS_NAME, "TxtCalculating", "Calculating...", Array.Empty<object>());
            OverallProgress = 0;
            CanStart = false;
            CanPause = false;
            CanStop = false;

            // As in the stop path, Processing is set in memory and persisted only together with
            // the outcome.
            measurement.Status = MeasurementStatus.Processing;
            measurement.FailureReason = null;
            try
            {
                if (CurrentMode != MeasurementMode.ToF)
                {
                    measurement.Duration = await _videoDurationProvider.GetVideoDurationAsync(videoPathForProcessing);
                }

                var processingFeature = _measurementProcessingFeatureFactory.Create(CurrentMode);
                // For imp/clip.mp4 this reads imp/clip.txt. If the file contains
                // DeviceName="Ethernet", compared case-insensitively, the type is Ethernet,
                // otherwise Hdmi. Without the .txt file, the global recording setting is used.
                var importedVifPath = Path.ChangeExtension(videoPathForProcessing, ".txt");
                var importedRecordingType = File.Exists(importedVifPath)
                    ? File.ReadAllText(importedVifPath).Contains("DeviceName=\"Ethernet\"", StringComparison.OrdinalIgnoreCase)
                        ? VideoRecordingType.Ethernet
                        : VideoRecordingType.Hdmi
                    : _settings.VideoRecordingHdmiOrEthernet;
                // The detected type is stored on the measurement, so reprocessing later uses the
                // same value.
                measurement.RecordingType = importedRecordingType;
                _logger?.LogInformation(
                    "Selected recording type {RecordingType} for imported video '{VideoPath}' using {Source}.",
                    importedRecordingType,
                    videoPathForProcessing,
                    File.Exists(importedVifPath) ? $"VIF '{importedVifPath}'" : "global recording setting");
                // The imported variant of processing is used, with the recording type detected
                // above.
                var result = await processingFeature.ExecuteImportedAsync(
                    measurement,
                    videoPathForProcessing,
                    importedRecordingType,
                    updateProgressPercent);

                if (result.IsSuccess)
                {
                    measurement.Status = MeasurementStatus.Completed;
                    await _modelDataProvider.UpdateMeasurementAsync(measurement);
                    _logger?.LogInformation("Import measurement processing completed successfully for measurement {MeasurementId}.", measurement.MeasurementId);
                }
                else
                {
                    measurement.Status = MeasurementStatus.Failed;
                    measurement.FailureReason = result.FailureReason?.ToString();
                    await _modelDataProvider.UpdateMeasurementAsync(measurement);
                    ProcessingStatus = GetProcessingFailureMessage(result);
                    _logger?.LogError("Import measurement processing failed for measurement {MeasurementId}.", measurement.MeasurementId);
                }
            }
            catch (Exception ex)
            {
                measurement.Status = MeasurementStatus.Failed;
                measurement.FailureReason = nameof(FailureReasonCode.ProcessingFailed);
                ProcessingStatus = _translation.Msg(CLASS_NAME, "MsgError", "Error: {0}", ex.Message);
                _logger?.LogError(ex, "Error during measurement processing after import for measurement {MeasurementId}.", measurement.MeasurementId);
                try
                {
                    await _modelDataProvider.UpdateMeasurementAsync(measurement);
                }
                catch (Exception saveEx)
                {
                    _logger?.LogError(saveEx, "Failed to persist Failed status for measurement {MeasurementId}.", measurement.MeasurementId);
                }
            }
            finally
            {
                // Same final-view rule as the stop path: only the measurement that is still
                // selected gets the completed or failed view.
                if (ReferenceEquals(SelectedMeasurement, measurement))
                {
                    if (measurement.Status == MeasurementStatus.Completed)
                    {
                        ApplyCompletedState();
                    }
                    else
                    {
                        ApplyFailedState();
                    }
                }
                CurrentViewState = RecordingViewState.Empty;
                // The import path never creates a stop token source; this assignment clears
                // whatever the measurement still holds.
                measurement.RecordingStopCancellationTokenSource = null;
            }
        }

        /// <summary>
        /// Re-runs processing on an already-recorded video for a failed measurement.
        /// No hardware is touched; progress is streamed via <paramref name="updateProgressPercent"/>.
        /// When <paramref name="useExistingIndex"/> is true the SPIRALLO step reuses the existing .idx
        /// file instead of regenerating one, which is useful when the failure was in a post-SPIRALLO step.
        /// </summary>
        public async Task ReprocessMeasurementAsync(Action<int> updateProgressPercent, bool useExistingIndex = false)
        {
            if (SelectedMeasurement == null)
            {
                _logger?.LogError("Cannot reprocess measurement: no measurement is selected.");
                return;
            }

            // This direct call is not wrapped, so an exception from the checker propagates to the
            // caller. CheckReprocessingEligibility, used by the Apply*State helpers, catches it
            // instead.
            var eligibility = _eligibilityChecker.Check(SelectedMeasurement);
            if (!eligibility.IsEligible)
            {
                _logger?.LogWarning("Cannot reprocess measurement {MeasurementId}: {Reason}", SelectedMeasurement.MeasurementId, eligibility.BlockedReason);
                return;
            }

            // Only an empty or whitespace result stops reprocessing at this point.
            var videoPath = _eligibilityChecker.ResolveVideoPath(SelectedMeasurement);
            if (string.IsNullOrWhiteSpace(videoPath))
            {
                _logger?.LogError("Cannot reprocess measurement: unable to resolve video path.");
                return;
            }

            // Reset the selection flags before processing.
            IsFailedMeasurementSelected = false;
            // Both flags are cleared before the view turns to Processing, so neither the failed
            // nor the completed panel stays visible during the run.
            IsCompletedMeasurementSelected = false;

            // Transition to processing state.
            CurrentViewState = RecordingViewState.Processing;
            ProcessingStatus = _translation.Txt(CLASS_NAME, "TxtProcessing", "Processing", System.Array.Empty<object>());
            EstimatedTimeRemaining = _translation.Txt(CLASS_NAME, "TxtCalculating", "Calculating...", System.Array.Empty<object>());
            OverallProgress = 0;
            CanStart = false;
            CanPause = false;
            CanStop = false;
            CanReprocess = false;
            SelectedMeasurement.Status = MeasurementStatus.Processing;
            SelectedMeasurement.FailureReason = null;

            var measurement = SelectedMeasurement;
            try
            {
                // Unlike the stop and import paths, Processing is saved before any work starts. If
                // this save throws, the catch below marks the measurement Failed.
                await _modelDataProvider.UpdateMeasurementAsync(measurement);

                if (CurrentMode != MeasurementMode.ToF)
                {
                    measurement.Duration = await _videoDurationProvider.GetVideoDurationAsync(videoPath);
                }

                var processingFeature = _measurementProcessingFeatureFactory.Create(CurrentMode);
                // Chooses between reusing the existing index and full processing. Both use the
                // recording type stored on the measurement.
                var result = useExistingIndex
                    ? await processingFeature.ExecuteWithExistingIndexAsync(measurement, videoPath, measurement.RecordingType, updateProgressPercent)
                    : await processingFeature.ExecuteAsync(measurement, videoPath, measurement.RecordingType, updateProgressPercent);

                if (result.IsSuccess)
                {
                    measurement.Status = MeasurementStatus.Completed;
                    await _modelDataProvider.UpdateMeasurementAsync(measurement);
                    _logger?.LogInformation("Reprocessing completed successfully for measurement {MeasurementId}.", measurement.MeasurementId);
                }
                else
                {
                    measurement.Status = MeasurementStatus.Failed;
                    measurement.FailureReason = result.FailureReason?.ToString();
                    await _modelDataProvider.UpdateMeasurementAsync(measurement);
                    ProcessingStatus = GetProcessingFailureMessage(result);
                    _logger?.LogError("Reprocessing failed for measurement {MeasurementId}.", measurement.MeasurementId);
                }
            }
            catch (Exception ex)
            {
                measurement.Status = MeasurementStatus.Failed;
                measurement.FailureReason = nameof(FailureReasonCode.ProcessingFailed);
                ProcessingStatus = _translation.Msg(CLASS_NAME, "MsgError", "Error: {0}", ex.Message);
                _logger?.LogError(ex, "Error during reprocessing for measurement {MeasurementId}.", measurement.MeasurementId);
                try
                {
                    await _modelDataProvider.UpdateMeasurementAsync(measurement);
                }
                catch (Exception saveEx)
                {
                    _logger?.LogError(saveEx, "Failed to persist Failed status for measurement {MeasurementId}.", measurement.MeasurementId);
                }
            }
            finally
            {
                if (ReferenceEquals(SelectedMeasurement, measurement))
                {
                    if (measurement.Status == MeasurementStatus.Completed)
                    {
                        ApplyCompletedState();
                    }
                    else
                    {
                        ApplyFailedState();
                    }
                }

                // Returns to Empty after the final view is chosen, which also refreshes the
                // empty-state texts.
                CurrentViewState = RecordingViewState.Empty;
            }
        }

        /// <summary>
        /// IndexGenerationFailed gets its own display text. Every other result becomes "Error: {0}"
        /// with the result's ErrorDescription, for example "Error: decoder failed" for that
        /// description.
        /// </summary>
        private string GetProcessingFailureMessage(ProcessingResult result)
        {
            if (result.FailureReason == FailureReasonCode.IndexGenerationFailed)
            {
                return FailureReasonCodeExtensions.ToDisplayText(FailureReasonCode.IndexGenerationFailed, _translation);
            }

            return _translation.Msg(CLASS_NAME, "MsgError", "Error: {0}", result.ErrorDescription);
        }

        /// <summary>
        /// Runs SPIRALLO processing on an already-recorded video for a measurement in
        /// <see cref="MeasurementStatus.ReadyForProcessing"/> status. The eligibility checker resolves
        /// the video path; when the video is missing, the measurement is marked as failed.
        /// </summary>
        public async Task ProcessMeasurementOnDemandAsync(Action<int> updateProgressPercent)
        {
            // On-demand processing works only on a selected measurement whose status is
            // ReadyForProcessing; other cases are logged and ignored.
            if (SelectedMeasurement == null)
            {
                _logger?.LogError("Cannot process measurement on demand: no measurement is selected.");
                return;
            }

            if (SelectedMeasurement.Status != MeasurementStatus.ReadyForProcessing)
            {
                _logger?.LogWarning("Cannot process measurement {MeasurementId} on demand because status is {Status}.", SelectedMeasurement.MeasurementId, SelectedMeasurement.Status);
                return;
            }

            var measurement = SelectedMeasurement;
            // Unlike reprocessing, the resolved file must also exist on disk. Otherwise the
            // measurement becomes Failed with VideoFileMissing.
            var videoPath = _eligibilityChecker.ResolveVideoPath(measurement);
            if (string.IsNullOrWhiteSpace(videoPath) || !File.Exists(videoPath))
            {
                measurement.Status = MeasurementStatus.Failed;
                measurement.FailureReason = nameof(FailureReasonCode.VideoFileMissing);
                ProcessingStatus = _translation.Msg(CLASS_NAME, "MsgVideoFileMissing", "Error: video file missing", Array.Empty<object>());
                try
                {
                    await _modelDataProvider.UpdateMeasurementAsync(measurement);
                }
                catch (Exception ex)
                {
                    _logger?.LogError(ex, "Failed to persist Failed status for measurement {MeasurementId}.", measurement.MeasurementId);
                }
                // The selection may change during the save await, so the failed view is applied
                // only if this measurement is still selected.
                if (ReferenceEquals(SelectedMeasurement, measurement))
                {
                    ApplyFailedState();
                }
                return;
            }

            // Reset the ready-for-processing flag before processing.
            IsReadyForProcessingMeasurementSelected = false;
            CanProcessOnDemand = false;

            // Transition to processing state.
            CurrentViewState = RecordingViewState.Processing;
            ProcessingStatus = _translation.Txt(CLASS_NAME, "TxtProcessing", "Processing", Array.Empty<object>());
            EstimatedTimeRemaining = _translation.Txt(CLASS_NAME, "TxtCalculating", "Calculating...", Array.Empty<object>());
            OverallProgress = 0;
            CanStart = false;
            CanPause = false;
            CanStop = false;

            measurement.Status = MeasurementStatus.Processing;
            measurement.FailureReason = null;

            try
            {
                // The mode comes from the measurement itself rather than CurrentMode, so
                // processing follows how the video was recorded even if the tab's mode has changed
                // since.
                if (measurement.Mode != MeasurementMode.ToF)
                {
                    measurement.Duration = await _videoDurationProvider.GetVideoDurationAsync(videoPath);
                }

                var processingFeature = _measurementProcessingFeatureFactory.Create(measurement.Mode);
                var result = await processingFeature.ExecuteAsync(measurement, videoPath, measurement.RecordingType, updateProgressPercent);

                if (result.IsSuccess)
                {
                    measurement.Status = MeasurementStatus.Completed;
                    await _modelDataProvider.UpdateMeasurementAsync(measurement);
                    _logger?.LogInformation("On-demand processing completed successfully for measurement {MeasurementId}.", measurement.MeasurementId);
                }
                else
                {
                    measurement.Status = MeasurementStatus.Failed;
                    measurement.FailureReason = result.FailureReason?.ToString();
                    await _modelDataProvider.UpdateMeasurementAsync(measurement);
                    ProcessingStatus = GetProcessingFailureMessage(result);
                    _logger?.LogError("On-demand processing failed for measurement {MeasurementId}.", measurement.MeasurementId);
                }
            }
            catch (Exception ex)
            {
                measurement.Status = MeasurementStatus.Failed;
                measurement.FailureReason = nameof(FailureReasonCode.ProcessingFailed);
                ProcessingStatus = _translation.Msg(CLASS_NAME, "MsgError", "Error: {0}", ex.Message);
                _logger?.LogError(ex, "Error during on-demand processing for measurement {MeasurementId}.", measurement.MeasurementId);
                try
                {
                    await _modelDataProvider.UpdateMeasurementAsync(measurement);
                }
                catch (Exception saveEx)
                {
                    _logger?.LogError(saveEx, "Failed to persist Failed status for measurement {MeasurementId}.", measurement.MeasurementId);
                }
            }
            finally
            {
                if (ReferenceEquals(SelectedMeasurement, measurement))
                {
                    if (measurement.Status == MeasurementStatus.Completed)
                    {
                        ApplyCompletedState();
                    }
                    else
                    {
                        ApplyFailedState();
                    }
                }
                CurrentViewState = RecordingViewState.Empty;
            }
        }

        /// <summary>
        /// Runs through the POCO convention when CurrentMode changes. Only the empty view shows
        /// mode-dependent text, so other views are left alone.
        /// </summary>
        protected void OnCurrentModeChanged()
        {
            if (CurrentViewState == RecordingViewState.Empty)
            {
                UpdateEmptyStateDescription();
            }
        }

        /// <summary>
        /// Processing and Empty both count as not measuring; only Recording sets IsNotMeasuring to
        /// false and reports recording to the service.
        /// </summary>
        protected void OnCurrentViewStateChanged()
        {
            IsNotMeasuring = CurrentViewState != RecordingViewState.Recording;
            _recordingStateService.SetRecording(CurrentViewState == RecordingViewState.Recording);

            if (CurrentViewState == RecordingViewState.Empty)
            {
                UpdateEmptyStateDescription();
            }
        }

        /// <summary>
        /// Chooses among three texts: no selection, ready for processing, or "no data" for the
        /// current mode.
        /// </summary>
        private void UpdateEmptyStateDescription()
        {
            if (!HasSelectedMeasurement)
            {
                EmptyStateTitle = _translation.Txt(CLASS_NAME, "TxtNoMeasurementSelected", "No Measurement Selected", Array.Empty<object>());
                EmptyStateDescription = string.Empty;
                return;
            }

            if (SelectedMeasurement?.Status == MeasurementStatus.ReadyForProcessing)
            {
                EmptyStateTitle = _translation.Txt(CLASS_NAME, "TxtReadyForProcessingTitle", "Measurement Ready for Processing", Array.Empty<object>());
                // This copies ReadyForProcessingStateDescription, so ApplyReadyForProcessingState
                // sets that text before it calls this method.
                EmptyStateDescription = ReadyForProcessingStateDescription;
                return;
            }

            EmptyStateTitle = _translation.Txt(CLASS_NAME, "TxtNoMeasurementData", "No Measurement Data", Array.Empty<object>());
            // Example: in ToF mode the text becomes "In ToF mode, you need to perform a tof
            // measurement first." because the second argument is lower-cased.
            var modeText = CurrentMode == MeasurementMode.ToF ? "ToF" : "Laser";
            EmptyStateDescription = _translation.Txt(
                CLASS_NAME,
                "TxtEmptyStateDescription",
                "In {0} mode, you need to perform a {1} measurement first.\r\nClick the Start button to start measurement or import an existing one.",
                modeText,
                modeText.ToLower());
        }

        /// <summary>
        /// Runs on every selection change and dispatches on the measurement's status. Completed,
        /// ReadyForProcessing and Failed each have their own helper; any other status, or no
        /// selection, clears all state flags and enables Start only when something is selected.
        /// </summary>
        protected void OnSelectedMeasurementChanged()
        {
            HasSelectedMeasurement = SelectedMeasurement != null;

            // Update control states based on measurement status
            if (SelectedMeasurement?.Status == MeasurementStatus.Completed)
            {
                // Status matched Completed, so SelectedMeasurement is non-null here, which
                // ApplyCompletedState relies on.
                ApplyCompletedState();
            }
            else if (SelectedMeasurement?.Status == MeasurementStatus.ReadyForProcessing)
            {
                IsCompletedMeasurementSelected = false;
                ApplyReadyForProcessingState();
            }
            else if (SelectedMeasurement?.Status == MeasurementStatus.Failed)
            {
                IsCompletedMeasurementSelected = false;
                ApplyFailedState();
            }
            else
            {
                IsCompletedMeasurementSelected = false;
                IsFailedMeasurementSelected = false;
                IsReadyForProcessingMeasurementSelected = false;
                CanReprocess = false;
                CanProcessOnDemand = false;
                CanStartAfterFailure = false;
                ReprocessingBlockedReason = null;
                FailedStateDescription = string.Empty;
                ReadyForProcessingStateDescription = string.Empty;
                // For a selected measurement in any other status, such as a new one, Start is
                // enabled; with no selection it is disabled.
                CanStart = HasSelectedMeasurement;
                CanPause = false;
                CanStop = false;
            }

            // Called after the flags are set, so the title reflects the new selection and status.
            UpdateEmptyStateDescription();
        }

        /// <summary>
        /// Gets a value indicating whether import is enabled for the current state.
        /// Enabled when a measurement is selected that is neither ready for processing nor completed,
        /// and no recording or processing is running.
        /// </summary>
        public bool CanImportMeasurement() =>
            SelectedMeasurement != null
            && SelectedMeasurement.Status != MeasurementStatus.ReadyForProcessing
            && SelectedMeasurement.Status != MeasurementStatus.Completed
            && CurrentViewState == RecordingViewState.Empty;

        /// <summary>
        /// Clears the other state flags, asks the eligibility checker, then builds the failed text.
        /// IsFailedMeasurementSelected is set last, so anything bound to it sees the finished
        /// description.
        /// </summary>
        private void ApplyFailedState()
        {
            IsCompletedMeasurementSelected = false;
            IsReadyForProcessingMeasurementSelected = false;
            CanStart = false;
            CanPause = false;
            CanStop = false;
            CanProcessOnDemand = false;
            ReadyForProcessingStateDescription = string.Empty;

            // Uses the wrapper, which turns checker exceptions into "not eligible", so this helper
            // never fails because of the checker.
            var eligibility = CheckReprocessingEligibility();
            CanReprocess = eligibility.IsEligible;
            // Offer a new recording when reprocessing is not possible.
            CanStartAfterFailure = !eligibility.IsEligible;
            ReprocessingBlockedReason = eligibility.BlockedReason;

            // Build the FailedState text: reason line + optional retry hint.
            var reasonText = SelectedMeasurement?.FailureReason != null
                ? FailureReasonCodeExtensions.ToDisplayText(SelectedMeasurement.FailureReason, _translation)
                : null;
            // Both hints are translated on every call, and only one of them is used.
            var retryHint = _translation.Txt(CLASS_NAME, "TxtClickReprocess", "Click Re-Process to try again.", Array.Empty<object>());
            var importHint = _translation.Txt(CLASS_NAME, "TxtRecordOrImport", "Record a new measurement or import a video.", Array.Empty<object>());
            // Examples: eligible with reason R gives "R", a line break, then the retry hint. Not
            // eligible with no reason gives the BlockedReason, a line break, then the hint to
            // record or import.
            FailedStateDescription = CanReprocess
                ? (reasonText != null ? reasonText + "\r\n" + retryHint : retryHint)
                : (reasonText != null ? reasonText + "\r\n" + importHint : eligibility.BlockedReason + "\r\n" + importHint);
            IsFailedMeasurementSelected = true;
        }

        /// <summary>
        /// Shows the ready-for-processing view. Only the on-demand action is enabled, and the
        /// reprocess and start-after-failure options are cleared.
        /// </summary>
        private void ApplyReadyForProcessingState()
        {
            IsCompletedMeasurementSelected = false;
            IsFailedMeasurementSelected = false;
            CanReprocess = false;
            CanStartAfterFailure = false;
            ReprocessingBlockedReason = null;
            FailedStateDescription = string.Empty;
            CanStart = false;
            CanPause = false;
            CanStop = false;
            CanProcessOnDemand = true;
            IsReadyForProcessingMeasurementSelected = true;
            ReadyForProcessingStateDescription = _translation.Txt(
                CLASS_NAME,
                "TxtReadyForProcessingDescription",
                "Video recording is complete, but processing has not been started yet. Click Process Measurement to generate results.",
                Array.Empty<object>());
            // The description must be set before this refresh, because UpdateEmptyStateDescription
            // copies it into the empty-state text.
            if (CurrentViewState == RecordingViewState.Empty)
            {
                UpdateEmptyStateDescription();
            }
        }

        // If checker throws (e.g. unsupported mode), treat as not eligible to fall back to new measurement path.
        private ReprocessingEligibility CheckReprocessingEligibility()
        {
            // With no selection the result is "not eligible" with a translated reason, and the
            // checker is not called.
            if (SelectedMeasurement == null)
            {
                return ReprocessingEligibility.NotEligible(_translation.Msg(CLASS_NAME, "MsgNoMeasurementSelected", "No measurement selected.", Array.Empty<object>()));
            }

            try
            {
                return _eligibilityChecker.Check(SelectedMeasurement);
            }
            catch (Exception ex)
            {
                // Any checker exception is logged and turned into "not eligible". ApplyFailedState
                // then offers a new recording instead of reprocessing.
                _logger?.LogError(ex, "Error checking reprocessing eligibility for measurement {MeasurementId}.", SelectedMeasurement.MeasurementId);
                return ReprocessingEligibility.NotEligible(_translation.Msg(CLASS_NAME, "MsgEligibilityCheckFailed", "Eligibility check failed.", Array.Empty<object>()));
            }
        }

        /// <summary>
        /// Requires a selected measurement because of the null-forgiving access below. The date
        /// uses the short date pattern ("d") of the current culture. Eligibility is still checked,
        /// so a completed measurement can be reprocessed when the checker allows it.
        /// </summary>
        private void ApplyCompletedState()
        {
            IsFailedMeasurementSelected = false;
            IsReadyForProcessingMeasurementSelected = false;
            CanStartAfterFailure = false;
            FailedStateDescription = string.Empty;
            ReadyForProcessingStateDescription = string.Empty;
            CompletedStateDescription = _translation.Txt(
                CLASS_NAME,
                "TxtCompletedState",
                "Measurement '{0}' completed successfully on {1}.\r\nOpen other tabs to view the results.",
                SelectedMeasurement!.Id,
                SelectedMeasurement.Date.ToString("d"));
            CanStart = false;
            CanPause = false;
            CanStop = false;
            CanProcessOnDemand = false;
            var eligibility = CheckReprocessingEligibility();
            CanReprocess = eligibility.IsEligible;
            ReprocessingBlockedReason = eligibility.BlockedReason;
            // Set last, after every text and button flag for the completed view is in place.
            IsCompletedMeasurementSelected = true;
        }
    }
}

/*
 * Runs the external Spirallo processing on a recorded video and reports the outcome as a
 * ProcessingResult instead of throwing. The three public Execute methods differ only in two flags
 * passed to ExecuteCoreAsync. That method runs a fixed order of steps: clear the output folders;
 * resolve the recording type and camera model; check for or regenerate the .txt video index file
 * (VIF) beside the video; read the video range and append calibration to the VIF; load laser
 * calibration into the Measurement; build the parameters and run Spirallo while parsing its output
 * for progress. It then validates the output and saves the calibration it used. The Measurement
 * passed in is shared state: its times, selected camera and calibration fields are overwritten
 * along the way.
 */
using System.Diagnostics;
using System.Globalization;
using Microsoft.Extensions.Logging;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;

namespace ValvaRia.Spirallo2.Features
{
    /// <summary>
    /// Holds only readonly injected dependencies, so everything that changes during a run lives on
    /// the Measurement passed in and in files on disk.
    /// </summary>
    public class SpiralloMeasurementProcessingFeature : ISpiralloMeasurementProcessingFeature
    {
        private readonly ILogger<SpiralloMeasurementProcessingFeature> _logger;
        private readonly IVideoIndexFileProviderFactory _videoIndexFileProviderFactory;
        private readonly IMeasurementProcessingOutputValidator _outputValidator;
        private readonly IVideoRangeProvider _videoRangeProvider;
        private readonly IMeasurementSettingsProvider _measurementSettingsProvider;
        private readonly ISmoothingConfigProvider _smoothingConfigProvider;
        /// <summary>
        /// Application-wide settings. They are the fallback when no per-measurement settings are
        /// loaded. Their EnableCameraCalibration flag alone decides whether ExecuteCoreAsync and
        /// LoadLaserCalibration use calibration, while AddCalibrationInformation checks the flag of
        /// whichever settings it was given.
        /// </summary>
        private readonly SpiralloSettings _settings;

        public SpiralloMeasurementProcessingFeature(
            ILogger<SpiralloMeasurementProcessingFeature> logger,
            IVideoIndexFileProviderFactory videoIndexFileProviderFactory,
            IMeasurementProcessingOutputValidator outputValidator,
            IVideoRangeProvider videoRangeProvider,
            IMeasurementSettingsProvider measurementSettingsProvider,
            ISmoothingConfigProvider smoothingConfigProvider,
            SpiralloSettings settings)
        {
            // Every log call in this class goes through a null-conditional, so a null logger just
            // turns logging off.
            _logger = logger;
            _videoIndexFileProviderFactory = videoIndexFileProviderFactory;
            _outputValidator = outputValidator;
            _videoRangeProvider = videoRangeProvider ?? throw new ArgumentNullException(nameof(videoRangeProvider));
            _measurementSettingsProvider = measurementSettingsProvider ?? throw new ArgumentNullException(nameof(measurementSettingsProvider));
            _smoothingConfigProvider = smoothingConfigProvider ?? throw new ArgumentNullException(nameof(smoothingConfigProvider));
            _settings = settings ?? throw new ArgumentNullException(nameof(settings));
        }

        /// <summary>
        /// Static, so it can be called without building the dependencies; it asks the Spirallo
        /// wrapper about availability under the application root path.
        /// </summary>
        public static bool IsSpiralloAvailable()
        {
            return ValvaRia.Spirallo.SpiralloApiWrapper.SpiralloAvailable(TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath);
        }

        /// <summary>
        /// Regenerates the index for Ethernet recordings and, unless regeneration fell back to the
        /// existing VIF, appends calibration to it.
        /// </summary>
        public async Task<ProcessingResult> ExecuteAsync(
            Measurement measurement,
            string videoFilePath,
            VideoRecordingType recordingType,
            Action<int> updateProgressPercent)
        {
            return await ExecuteCoreAsync(measurement, videoFilePath, recordingType, updateProgressPercent, regenerateIndex: true, importedVideo: false);
        }

        /// <summary>
        /// Never regenerates or appends calibration. It fails with VifFileMissing when the .txt
        /// beside the video does not exist, and otherwise passes that file to Spirallo unchanged.
        /// </summary>
        public Task<ProcessingResult> ExecuteWithExistingIndexAsync(
            Measurement measurement,
            string videoFilePath,
            VideoRecordingType recordingType,
            Action<int> updateProgressPercent)
        {
            return ExecuteCoreAsync(measurement, videoFilePath, recordingType, updateProgressPercent, regenerateIndex: false, importedVideo: false);
        }

        /// <summary>
        /// Regenerates like ExecuteAsync, but skips the calibration append. LoadLaserCalibration
        /// then clears calibration when the VIF holds none, instead of using carried-over or stored
        /// values.
        /// </summary>
        public Task<ProcessingResult> ExecuteImportedAsync(
            Measurement measurement,
            string videoFilePath,
            VideoRecordingType recordingType,
            Action<int> updateProgressPercent)
        {
            return ExecuteCoreAsync(measurement, videoFilePath, recordingType, updateProgressPercent, regenerateIndex: true, importedVideo: true);
        }

        /// <summary>
        /// Argument checks throw; every later step that fails inside a guarded block returns a
        /// Failure with a reason code. Ordering matters: directories are cleared first, so earlier
        /// results are gone even when a later step fails.
        /// </summary>
        private async Task<ProcessingResult> ExecuteCoreAsync(
            Measurement measurement,
            string videoFilePath,
            VideoRecordingType recordingType,
            Action<int> updateProgressPercent,
            bool regenerateIndex,
            bool importedVideo)
        {
            ArgumentNullException.ThrowIfNull(measurement);
            ArgumentException.ThrowIfNullOrWhiteSpace(videoFilePath);

            // Falls back to an "Output" folder beside the video, for example "C:\rec\a.mp4" gives
            // "C:\rec\Output". If the video path has no directory part, the folder becomes the
            // relative path "Output".
            string outputDirectory = measurement.Paths?.OutputDirectory
                ?? Path.Combine(Path.GetDirectoryName(videoFilePath) ?? string.Empty, "Output");
            string? reportsDirectory = measurement.Paths?.ReportsDataDirectory;

            // A directory that does not exist counts as cleared, so a first run proceeds normally.
            if (!TryClearDirectory(outputDirectory))
            {
                return ProcessingResult.Failure(
                    FailureReasonCode.ProcessingFailed,
                    $"Failed to clear output directory: {outputDirectory}");
            }
            // The reports directory is optional and is only cleared when the measurement's paths
            // name one.
            if (reportsDirectory != null && !TryClearDirectory(reportsDirectory))
            {
                return ProcessingResult.Failure(
                    FailureReasonCode.ProcessingFailed,
                    $"Failed to clear reports directory: {reportsDirectory}");
            }

            // May be null. It is then replaced by _settings wherever a fallback is needed, and
            // nothing is saved back at the end.
            SpiralloSettings? measurementSettings = _measurementSettingsProvider.LoadMeasurementSettings(measurement.Paths);
            // Resolved before the index branch below, so a Default type can still reach the
            // Ethernet regeneration path.
            recordingType = ResolveRecordingType(measurement, videoFilePath, recordingType);

            // The VIF is the video path with a .txt extension, for example "run1.mp4" becomes
            // "run1.txt". It is read here before any regeneration, so the camera ID comes from
            // whatever VIF already exists.
            string vifPath = Path.ChangeExtension(videoFilePath, ".txt");
            string? cameraIdFromVif = File.Exists(vifPath)
                ? VifContentBuilder.GetCameraId(File.ReadAllText(vifPath))
                : null;
            // Camera precedence: the model mapped from the VIF camera ID, then the configured
            // CameraModel, then the wrapper's default name when the result is blank.
            string cameraModel = _settings.CameraModel;
            if (cameraIdFromVif != null && IpekCameraIdMap.TryGetModel(cameraIdFromVif, out var detectedCameraModel))
                cameraModel = detectedCameraModel;
            cameraModel = string.IsNullOrWhiteSpace(cameraModel)
                ? ValvaRia.Spirallo.SpiralloApiWrapper.DefaultCameraName
                : cameraModel;

            // For pre-existing indexes, the VIF must already exist; for newly generated
            // indexes the VIF will be created by RegenerateVideoIndexFile below.
            if (!regenerateIndex && !File.Exists(vifPath))
            {
                return ProcessingResult.Failure(
                    FailureReasonCode.VifFileMissing,
                    $"VIF file not found: {vifPath}");
            }

            // Stays NotApplicable for non-Ethernet or existing-index runs. Only ExistingIndexUsed
            // later suppresses the calibration append.
            VideoIndexRegenerationResult regenerationResult = VideoIndexRegenerationResult.NotApplicable;
            // Only Ethernet recordings are regenerated here. Any exception from the factory or the
            // provider becomes IndexGenerationFailed carrying the exception's message.
            if (regenerateIndex && recordingType == VideoRecordingType.Ethernet)
            {
                try
                {
                    regenerationResult = _videoIndexFileProviderFactory
                        .GetVideoIndexFileProvider(recordingType)
                        .RegenerateVideoIndexFile(videoFilePath);

                    // ExistingIndexUsed means the provider found no frame metadata and kept the
                    // VIF already on disk. Processing goes on, but no calibration is appended to
                    // that file.
                    if (regenerationResult == VideoIndexRegenerationResult.ExistingIndexUsed)
                    {
                        _logger?.LogWarning(
                            "No Ethernet frame metadata for measurement {MeasurementId}; processing with existing VIF '{VifPath}'.",
                            measurement.MeasurementId, vifPath);
                    }
                    else
                    {
                        _logger?.LogInformation(
                            "Ethernet VIF regenerated for measurement {MeasurementId}: '{VifPath}'.",
                            measurement.MeasurementId, vifPath);
                    }
                }
                catch (Exception ex)
                {
                    _logger?.LogError(ex, "VIF regeneration failed for measurement {MeasurementId}", measurement.MeasurementId);
                    return ProcessingResult.Failure(FailureReasonCode.IndexGenerationFailed, ex.Message);
                }
            }
            else if (regenerateIndex && !File.Exists(vifPath))
            {
                // Non-Ethernet recording types cannot regenerate a missing VIF.
                return ProcessingResult.Failure(
                    FailureReasonCode.IndexGenerationFailed,
                    $"Cannot generate an index from video type {recordingType}.");
            }

            // A range failure is held rather than returned at once, so the calibration append
            // below still runs before the VideoRangeFailed result at the check further down. On
            // success, the measurement's StartTime and EndTime are overwritten with the range.
            Exception? videoRangeException = null;
            VideoRange videoRange;
            try
            {
                videoRange = await _videoRangeProvider.RetrieveVideoRangeAsync(videoFilePath, outputDirectory, recordingType);
                measurement.StartTime = videoRange.StartTimeAsTimeSpan;
                measurement.EndTime = videoRange.EndTimeAsTimeSpan;
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Video range extraction failed for measurement {MeasurementId}", measurement.MeasurementId);
                videoRangeException = ex;
            }

            // Append calibration data to VIF file (only for newly generated indexes).
            string vifPathForRun = regenerateIndex
                && !importedVideo
                && regenerationResult != VideoIndexRegenerationResult.ExistingIndexUsed
                ? AddCalibrationInformation(videoFilePath, recordingType, measurementSettings)
                : vifPath;

            if (videoRangeException != null)
            {
                return ProcessingResult.Failure(
                    FailureReasonCode.VideoRangeFailed,
                    videoRangeException.Message);
            }

            // Runs after the append step and reads calibration from the .txt beside the video.
            // Imported videos pass null settings, but that path returns before the settings
            // fallback is reached.
            LoadLaserCalibration(measurement, videoFilePath, importedVideo ? null : measurementSettings, importedVideo);

            measurement.SelectedCamera = cameraModel;
            // With calibration disabled in the global settings, both values are null, and
            // BuildRunParameters then leaves UseCalibration unset.
            double? effectiveSlope = _settings.EnableCameraCalibration ? measurement.CalibrationSlope : null;
            double? effectiveIntercept = _settings.EnableCameraCalibration ? measurement.CalibrationIntercept : null;

            // Resolve smoothing config file path from measurement directory
            string? smoothingConfigFilePath = null;
            // The smoothing file path is passed only when the loaded config reports corrections;
            // otherwise Spirallo gets no smoothing parameter.
            var smoothingConfig = _smoothingConfigProvider.LoadSmoothingConfig(measurement.Paths);
            if (smoothingConfig is { HasCorrections: true })
                smoothingConfigFilePath = _smoothingConfigProvider.GetSmoothingConfigFilePath(measurement.Paths);

            var runParameters = BuildRunParameters(videoFilePath, vifPathForRun, outputDirectory,
                measurement.StartTime, measurement.EndTime, cameraModel, effectiveSlope, effectiveIntercept,
                smoothingConfigFilePath);

            bool success;
            // Failures inside the Spirallo run come back as false. Exceptions thrown before its
            // try block, such as a null progress callback, land in this catch as ProcessingFailed.
            try
            {
                success = await RunMeasurementAsync(runParameters, updateProgressPercent);
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Processing execution failed for measurement {MeasurementId}", measurement.MeasurementId);
                return ProcessingResult.Failure(FailureReasonCode.ProcessingFailed, ex.Message);
            }

            if (!success)
            {
                _logger?.LogError("Spirallo processing reported failure for measurement {MeasurementId}", measurement.MeasurementId);
                return ProcessingResult.Failure(FailureReasonCode.ProcessingFailed, "Spiral Laser processing failed.");
            }

            // Validation only runs after Spirallo reported success, and checks the files in the
            // output directory cleared at the start.
            if (!_outputValidator.ValidateOutput(videoFilePath, outputDirectory, measurement.Paths))
            {
                _logger?.LogError("Output validation failed for measurement {MeasurementId}", measurement.MeasurementId);
                return ProcessingResult.Failure(FailureReasonCode.OutputValidationFailed, "Output validation failed — results are incomplete.");
            }

            // Stores the calibration actually used back into the per-measurement settings. This
            // happens only when those settings were loaded and both values are set. For example,
            // slope 1.02 and intercept -0.5 read from the VIF overwrite the stored pair.
            if (measurementSettings != null && measurement.CalibrationSlope.HasValue && measurement.CalibrationIntercept.HasValue)
            {
                measurementSettings.Slope = measurement.CalibrationSlope.Value;
                measurementSettings.Intercept = measurement.CalibrationIntercept.Value;
                _measurementSettingsProvider.SaveMeasurementSettings(measurement.Paths, measurementSettings);
            }

            return ProcessingResult.Success();
        }

        /// <summary>
        /// Returns the provider's index path whether or not anything was written. It writes only
        /// when the chosen settings enable calibration and the slope is non-zero, with slope and
        /// intercept both finite. A slope of 0 means "no calibration", and NaN or infinite values
        /// are skipped.
        /// </summary>
        public string AddCalibrationInformation(
            string videoFilePath,
            VideoRecordingType recordingType,
            SpiralloSettings? measurementSettings = null)
        {
            var vifProvider = _videoIndexFileProviderFactory.GetVideoIndexFileProvider(recordingType);
            var indexFileName = vifProvider.GetVideoIndexFilePath(videoFilePath);

            var settings = measurementSettings ?? _settings;
            if (settings.EnableCameraCalibration && settings.Slope != 0 && double.IsFinite(settings.Slope) && double.IsFinite(settings.Intercept))
            {
                vifProvider.WriteCalibrationToVif(indexFileName, settings.Slope, settings.Intercept);
            }

            return indexFileName;
        }

        /// <summary>
        /// Public helper that takes the index path from the provider for the recording type, not
        /// from the .txt beside the video. It never sets a smoothing config. A null or empty camera
        /// name becomes the wrapper default.
        /// </summary>
        public ValvaRia.Spirallo.ISpiralloApiParameters CreateRunParameters(
            string videoPath,
            string spiralloOutputPath,
            TimeSpan timeStartSec,
            TimeSpan timeEndSec,
            string? selectedCameraName = null,
            VideoRecordingType recordingType = VideoRecordingType.Default,
            double? calibrationSlope = null,
            double? calibrationIntercept = null)
        {
            selectedCameraName = string.IsNullOrEmpty(selectedCameraName)
                ? ValvaRia.Spirallo.SpiralloApiWrapper.DefaultCameraName
                : selectedCameraName;

            string indexFileName = _videoIndexFileProviderFactory
                .GetVideoIndexFileProvider(recordingType)
                .GetVideoIndexFilePath(videoPath);

            return BuildRunParameters(videoPath, indexFileName, spiralloOutputPath,
                timeStartSec, timeEndSec, selectedCameraName, calibrationSlope, calibrationIntercept);
        }

        /// <summary>
        /// Times are sent as total seconds in invariant culture, for example 1 min 2.5 s gives
        /// "62.5" even under a locale that writes "62,5". Calibration is enabled only when both
        /// values are present; a slope without an intercept sends none.
        /// </summary>
        private static ValvaRia.Spirallo.ISpiralloApiParameters BuildRunParameters(
            string videoPath,
            string indexFileName,
            string spiralloOutputPath,
            TimeSpan timeStartSec,
            TimeSpan timeEndSec,
            string? selectedCameraName,
            double? calibrationSlope,
            double? calibrationIntercept,
            string? smoothingConfigFilePath = null)
        {
            var parameters = new ValvaRia.Spirallo.SpiralloApiParameters
            {
                VideoPath = videoPath,
                VideoIndexFilePath = indexFileName,
                OutputPath = spiralloOutputPath,
                CameraName = selectedCameraName ?? ValvaRia.Spirallo.SpiralloApiWrapper.DefaultCameraName,
                StartTime = timeStartSec.TotalSeconds.ToString(CultureInfo.InvariantCulture),
                EndTime = timeEndSec.TotalSeconds.ToString(CultureInfo.InvariantCulture),
            };

            if (calibrationSlope.HasValue && calibrationIntercept.HasValue)
            {
                parameters.UseCalibration = true;
                parameters.CalibrationSlope = calibrationSlope.Value.ToString(CultureInfo.InvariantCulture);
                parameters.CalibrationIntercept = calibrationIntercept.Value.ToString(CultureInfo.InvariantCulture);
            }

            if (!string.IsNullOrEmpty(smoothingConfigFilePath))
            {
                parameters.SmoothingConfigFilePath = smoothingConfigFilePath;
            }

            return parameters;
        }

        /// <summary>
        /// Takes the text after the last "Processing progress:" marker, trims it and strips
        /// trailing '%'. For example, "Processing progress: 42%" reports 42. A non-integer such as
        /// "42.5%" is ignored, and other lines are ignored as well.
        /// </summary>
        private static void ParseAndUpdateProgress(string? data, Action<int> updateProgressPercent)
        {
            if (data?.Contains("Processing progress:") == true)
            {
                var progressPart = data.Split("Processing progress:").LastOrDefault()?.Trim().TrimEnd('%');
                if (int.TryParse(progressPart, out int progressPercent))
                {
                    updateProgressPercent.Invoke(progressPercent);
                }
            }
        }

        /// <summary>
        /// Logs each non-empty error line. When the sender is a Process that has already exited, it
        /// also logs the exit code: debug for 0, error otherwise.
        /// </summary>
        private void ProcessErrorReceived(object sender, DataReceivedEventArgs args)
        {
            if (!string.IsNullOrEmpty(args?.Data))
            {
                _logger?.LogError("Spirallo error: {ErrorData}", args.Data);
            }

            if (sender is Process p && p.HasExited)
            {
                if (p.ExitCode == 0)
                {
                    _logger?.LogDebug("Spirallo process exited successfully.");
                }
                else
                {
                    _logger?.LogError("Spirallo process exited with code: {ExitCode}", p.ExitCode);
                }
            }
        }

        /// <summary>
        /// Creates a fresh wrapper per call. The result is true when RunSpirallo and WaitForExit
        /// both complete without an exception, and false (after logging) when either throws. The
        /// handlers are removed in finally, so they do not stay attached to the wrapper after the
        /// call.
        /// </summary>
        public async Task<bool> RunMeasurementAsync(
            ValvaRia.Spirallo.ISpiralloApiParameters parameters,
            Action<int> updateProgressPercent)
        {
            ArgumentNullException.ThrowIfNull(parameters);
            ArgumentNullException.ThrowIfNull(updateProgressPercent);

            var spiralloApi = new ValvaRia.Spirallo.SpiralloApiWrapper();
            DataReceivedEventHandler outputHandler = (sender, args) =>
                ParseAndUpdateProgress(args?.Data, updateProgressPercent);
            spiralloApi.ErrorReceived += ProcessErrorReceived;
            spiralloApi.OutputDataReceived += outputHandler;

            try
            {
                // The synchronous RunSpirallo call runs on the thread pool, so the caller is not
                // blocked while it starts.
                await Task.Run(() => spiralloApi.RunSpirallo(parameters));
                await spiralloApi.WaitForExit();
                return true;
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Exception while running Spirallo");
                return false;
            }
            finally
            {
                spiralloApi.ErrorReceived -= ProcessErrorReceived;
                spiralloApi.OutputDataReceived -= outputHandler;
            }
        }

        /// <summary>
        /// Calibration precedence: a non-laser mode clears it; disabled global calibration clears
        /// it; next come values parsed from the VIF; an imported video then clears it; next come
        /// values already on the measurement; next the settings when their slope is non-zero;
        /// otherwise it is cleared with a warning.
        /// </summary>
        private void LoadLaserCalibration(Measurement measurement, string videoFilePath, SpiralloSettings? measurementSettings = null, bool importedVideo = false)
        {
            if (measurement.Mode != MeasurementMode.Laser)
            {
                measurement.CalibrationSlope = null;
                measurement.CalibrationIntercept = null;
                return;
            }

            if (!_settings.EnableCameraCalibration)
            {
                measurement.CalibrationSlope = null;
                measurement.CalibrationIntercept = null;
                _logger?.LogInformation(
                    "Camera calibration is disabled for measurement {MeasurementId}; skipping VIF calibration load.",
                    measurement.MeasurementId);
                return;
            }

            var vifFilePath = Path.ChangeExtension(videoFilePath, ".txt");
            var calibration = LaserCalibrationParser.LoadFromVifFile(vifFilePath);

            if (calibration is not null)
            {
                measurement.CalibrationSlope = calibration.Slope;
                measurement.CalibrationIntercept = calibration.Intercept;
                _logger?.LogInformation(
                    "Loaded laser calibration for measurement {MeasurementId}: slope={Slope}, intercept={Intercept}",
                    measurement.MeasurementId, calibration.Slope, calibration.Intercept);
                return;
            }

            // Imported videos stop here, so they never inherit a previous measurement's
            // calibration or stored settings.
            if (importedVideo)
            {
                measurement.CalibrationSlope = null;
                measurement.CalibrationIntercept = null;
                return;
            }

            // Fallback: use pre-established calibration (carried over from previous measurement)
            if (measurement.CalibrationSlope.HasValue && measurement.CalibrationIntercept.HasValue)
            {
                _logger?.LogInformation(
                    "Using pre-established calibration for measurement {MeasurementId}: slope={Slope}, intercept={Intercept}",
                    measurement.MeasurementId, measurement.CalibrationSlope, measurement.CalibrationIntercept);
                return;
            }

            // Per-measurement settings take priority over the global ones. A zero slope in them
            // counts as no calibration and leads to the clearing and warning below.
            var settings = measurementSettings ?? _settings;
            // Fallback: use per-measurement calibration from measurement.settings
            if (settings.Slope != 0)
            {
                measurement.CalibrationSlope = settings.Slope;
                measurement.CalibrationIntercept = settings.Intercept;
                _logger?.LogInformation(
                    "Using per-measurement laser calibration for measurement {MeasurementId}: slope={Slope}, intercept={Intercept}",
                    measurement.MeasurementId, settings.Slope, settings.Intercept);
                return;
            }

            measurement.CalibrationSlope = null;
            measurement.CalibrationIntercept = null;
            _logger?.LogWarning(
                "Laser calibration data was not found in VIF file '{VifPath}' for measurement {MeasurementId}; processing will continue without calibration.",
                vifFilePath, measurement.MeasurementId);
        }

        /// <summary>
        /// Recording-type precedence: a non-Default argument, then the measurement's own type, then
        /// a VIF containing DeviceName="Ethernet" (any case), then Ethernet when no VIF exists and
        /// the global setting is Ethernet, otherwise Default.
        /// </summary>
        private VideoRecordingType ResolveRecordingType(
            Measurement measurement,
            string videoFilePath,
            VideoRecordingType recordingType)
        {
            if (recordingType != VideoRecordingType.Default)
            {
                return recordingType;
            }

            if (measurement.RecordingType != VideoRecordingType.Default)
            {
                _logger?.LogInformation(
                    "Using recording type {RecordingType} for measurement {MeasurementId}.",
                    measurement.RecordingType, measurement.MeasurementId);
                return measurement.RecordingType;
            }

            // Path.ChangeExtension adds the missing dot, so "txt" gives the same path as ".txt"
            // elsewhere in this class.
            var vifPath = Path.ChangeExtension(videoFilePath, "txt");
            var isEthernetVideo = File.Exists(vifPath)
                && File.ReadAllText(vifPath).Contains("DeviceName=\"Ethernet\"", StringComparison.OrdinalIgnoreCase);
            if (isEthernetVideo)
            {
                _logger?.LogInformation(
                    "Detected Ethernet recording type from VIF '{VifPath}' for measurement {MeasurementId}.",
                    vifPath, measurement.MeasurementId);
                return VideoRecordingType.Ethernet;
            }

            // When a VIF exists but lacks the Ethernet marker, the result stays Default even if
            // the global setting says Ethernet.
            if (!File.Exists(vifPath) && _settings.VideoRecordingHdmiOrEthernet == VideoRecordingType.Ethernet)
                return VideoRecordingType.Ethernet;
            return recordingType;
        }

        /// <summary>
        /// Empties the directory but keeps it. First it deletes every file at any depth, then each
        /// top-level subdirectory recursively. Only IO and access errors are caught and turned into
        /// false, and files deleted before the error stay deleted; other exceptions propagate to
        /// the caller.
        /// </summary>
        private bool TryClearDirectory(string directoryPath)
        {
            if (!Directory.Exists(directoryPath))
            {
                return true;
            }

            _logger?.LogInformation("Clearing directory '{DirectoryPath}'", directoryPath);
            try
            {
                foreach (string file in Directory.EnumerateFiles(directoryPath, "*", SearchOption.AllDirectories))
                {
                    File.Delete(file);
                }

                foreach (string subDirectory in Directory.EnumerateDirectories(directoryPath))
                {
                    Directory.Delete(subDirectory, recursive: true);
                }

                return true;
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
            {
                _logger?.LogError(ex, "Failed to clear directory '{DirectoryPath}'", directoryPath);
                return false;
            }
        }
    }

}

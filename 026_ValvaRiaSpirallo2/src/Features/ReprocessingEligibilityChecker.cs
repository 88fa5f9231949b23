/*
 * Decides whether a stored measurement can be reprocessed by running three checks in order: its
 * status, whether its video file exists, and whether the matching VIF file exists. The first
 * failing check returns a not-eligible result with a translated reason. Check calls
 * ResolveVideoPath to locate the video, then asks the provider factory for the VIF path derived
 * from that video path. Ethernet recordings skip the VIF requirement, with a Default recording
 * type resolved through the injected settings.
 */
using Microsoft.Extensions.Logging;
using ValvaRia.Interfaces;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features;

/// <summary>
/// Default implementation of <see cref="IReprocessingEligibilityChecker"/>.
/// </summary>
public class ReprocessingEligibilityChecker : IReprocessingEligibilityChecker
{
    /// <summary>
    /// Context key passed to every translation lookup, so each message resolves under this class's
    /// scope.
    /// </summary>
    private const string CLASS_NAME = "ValvaRia.Spirallo2.Features.ReprocessingEligibilityChecker";

    private readonly ILogger<ReprocessingEligibilityChecker> _logger;
    private readonly ITranslation _translation;
    private readonly IVideoIndexFileProviderFactory _videoIndexFileProviderFactory;
    private readonly SpiralloSettings _settings;

    /// <summary>
    /// Throws ArgumentNullException as soon as any dependency is null, so Check never meets a
    /// missing collaborator.
    /// </summary>
    public ReprocessingEligibilityChecker(
        ILogger<ReprocessingEligibilityChecker> logger,
        ITranslation translation,
        IVideoIndexFileProviderFactory videoIndexFileProviderFactory,
        SpiralloSettings settings)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _translation = translation ?? throw new ArgumentNullException(nameof(translation));
        _videoIndexFileProviderFactory = videoIndexFileProviderFactory ?? throw new ArgumentNullException(nameof(videoIndexFileProviderFactory));
        _settings = settings ?? throw new ArgumentNullException(nameof(settings));
    }

    /// <inheritdoc />
    public ReprocessingEligibility Check(Measurement measurement)
    {
        ArgumentNullException.ThrowIfNull(measurement);

        // Only Failed and Completed measurements pass this check; any other status is rejected
        // before any file is touched.
        if (measurement.Status != MeasurementStatus.Failed
            && measurement.Status != MeasurementStatus.Completed)
        {
            return ReprocessingEligibility.NotEligible(
                _translation.Msg(CLASS_NAME, "MsgNotReprocessableStatus", "Measurement is not in a reprocessable status."));
        }

        var videoPath = ResolveVideoPath(measurement);
        // A null path, such as one rejected by the project-directory check in ResolveVideoPath, is
        // logged as "<unresolved>" and treated like a missing file.
        if (videoPath == null || !File.Exists(videoPath))
        {
            _logger.LogDebug(
                "Reprocessing not eligible for measurement {MeasurementId}: video file not found at '{VideoPath}'",
                measurement.MeasurementId, videoPath ?? "<unresolved>");
            return ReprocessingEligibility.NotEligible(_translation.Msg(CLASS_NAME, "MsgVideoFileNotFound", "Video file not found."));
        }

        // The provider is always requested for the Default type, whatever the measurement's own
        // recording type, and the VIF path is derived from the video path.
        var provider = _videoIndexFileProviderFactory.GetVideoIndexFileProvider(VideoRecordingType.Default);
        var vifPath = provider.GetVideoIndexFilePath(videoPath);
        if (!File.Exists(vifPath))
        {
            // Ethernet recordings without a VIF are still eligible: the VIF is
            // regenerated from the video during reprocessing.
            var isEthernet = measurement.RecordingType == VideoRecordingType.Ethernet
                || (measurement.RecordingType == VideoRecordingType.Default
                    && _settings.VideoRecordingHdmiOrEthernet == VideoRecordingType.Ethernet);
            // A Default recording type counts as Ethernet only when the settings select Ethernet.
            if (isEthernet)
            {
                _logger.LogInformation(
                    "Reprocessing Ethernet measurement {MeasurementId} without an existing VIF; it will be regenerated from the video.",
                    measurement.MeasurementId);
                return ReprocessingEligibility.Eligible();
            }

            _logger.LogDebug(
                "Reprocessing not eligible for measurement {MeasurementId}: VIF file not found at '{VifPath}'",
                measurement.MeasurementId, vifPath);
            return ReprocessingEligibility.NotEligible(_translation.Msg(CLASS_NAME, "MsgVifFileNotFound", "VIF file not found."));
        }

        // Reached only when both the video and its VIF exist on disk.
        return ReprocessingEligibility.Eligible();
    }

    /// <inheritdoc />
    public string? ResolveVideoPath(Measurement measurement)
    {
        // Consolidated live measurement: derive path from relative video path
        if (!string.IsNullOrWhiteSpace(measurement.VideoRelativePath)
            && measurement.Paths?.ProjectDirectory != null)
        {
            // Example: project "C:\P" with relative "..\X\v.mp4" resolves to "C:\X\v.mp4", which
            // lacks the "C:\P\" prefix and yields null.
            var combined = Path.GetFullPath(Path.Combine(measurement.Paths.ProjectDirectory, measurement.VideoRelativePath));
            // The appended separator stops a sibling such as "C:\P2" from matching the prefix
            // "C:\P"; the comparison ignores case.
            var baseDir = Path.GetFullPath(measurement.Paths.ProjectDirectory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!combined.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                return null;
            return combined;
        }

        // Image measurement: use the measurement file path
        if (!string.IsNullOrWhiteSpace(measurement.LinkedObservationMediaId)
            && measurement.Paths != null)
        {
            // This path may itself be null.
            return measurement.Paths.MeasurementFilePath;
        }

        // Import or other types
        return measurement.Paths?.MeasurementFilePath;
    }
}

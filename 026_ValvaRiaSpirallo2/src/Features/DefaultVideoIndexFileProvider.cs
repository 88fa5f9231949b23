/*
 * Maps a video file to its index file by swapping the extension for .txt and reports that index
 * regeneration does not apply. It also writes a calibration slope and intercept into an index file
 * that already exists, through LaserCalibrationParser.
 */
using Microsoft.Extensions.Logging;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features;

/// <summary>
/// Default implementation of <see cref="IVideoIndexFileProvider"/> that resolves video index file paths
/// by replacing the video file extension with <see cref="MeasurementPaths.DefaultVIFFileExtension"/>.
/// </summary>
public class DefaultVideoIndexFileProvider : IVideoIndexFileProvider
{
    private readonly ILogger? _logger;

    public DefaultVideoIndexFileProvider(ILogger? logger = null)
    {
        _logger = logger;
    }

    public string GetVideoIndexFilePath(string videoFilePath)
    {
        if (string.IsNullOrWhiteSpace(videoFilePath))
            throw new ArgumentException("Video file path must not be null, empty, or whitespace.", nameof(videoFilePath));

        // For example, run1.mp4 becomes run1.txt in the same folder, and a path without an
        // extension gets .txt appended.
        return Path.ChangeExtension(videoFilePath, MeasurementPaths.DefaultVIFFileExtension);
    }

    public VideoIndexRegenerationResult RegenerateVideoIndexFile(string videoFilePath)
    {
        // No regeneration supported.
        return VideoIndexRegenerationResult.NotApplicable;
    }

    public void WriteCalibrationToVif(string vifFilePath, double slope, double intercept)
    {
        // A missing file ends the call with a warning instead of creating the file. The warning is
        // silent when no logger was given.
        if (!File.Exists(vifFilePath))
        {
            _logger?.LogWarning("Cannot write calibration - VIF file does not exist: {VifFilePath}", vifFilePath);
            return;
        }

        LaserCalibrationParser.WriteToVifFile(vifFilePath, slope, intercept);
    }
}

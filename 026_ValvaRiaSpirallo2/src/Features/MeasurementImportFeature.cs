using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;

namespace ValvaRia.Spirallo2.Features;

/// <summary>
/// Handles importing video files for Spirallo2 measurements.
/// Determines which import scenario applies and performs the appropriate operation.
/// </summary>
public class MeasurementImportFeature : IMeasurementImportFeature
{
    private readonly ILogger<MeasurementImportFeature> _logger;
    private readonly IModelDataProvider _modelDataProvider;

    public MeasurementImportFeature(
        ILogger<MeasurementImportFeature> logger,
        IModelDataProvider modelDataProvider)
    {
        _logger = logger;
        _modelDataProvider = modelDataProvider ?? throw new ArgumentNullException(nameof(modelDataProvider));
    }

    /// <summary>
    /// Imports a video file for the specified measurement using the appropriate import scenario.
    /// </summary>
    public async Task<MeasurementImportResult> ImportAsync(string selectedFilePath, Measurement measurement)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(selectedFilePath);
        ArgumentNullException.ThrowIfNull(measurement);

        if (measurement.Paths == null)
            throw new InvalidOperationException(
                $"Measurement directory structure is missing for measurement {measurement.MeasurementId}.");

        // The videos-folder prefix is ended with a separator so that a sibling such as "Videos2"
        // does not match "Videos".
        var videosRoot = measurement.Paths.VideoSecDirectory;
        var fullFilePath = Path.GetFullPath(selectedFilePath);
        var videosRootPrefix = string.IsNullOrWhiteSpace(videosRoot)
            ? null
            : Path.GetFullPath(videosRoot).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

        bool isFileInVideosDirectory = videosRootPrefix
            is not null
            && fullFilePath.StartsWith(videosRootPrefix, StringComparison.OrdinalIgnoreCase);

        // A file inside the videos folder is linked to its observation media; any other file is
        // copied.
        if (isFileInVideosDirectory)
            return await ImportVideoFromCurrentProjectAsync(selectedFilePath, measurement);

        return await ImportExternalVideoAsync(selectedFilePath, measurement);
    }

    /// <summary>
    /// Import Scenario 2: Video already in the configured VX project – link to its observation media.
    /// </summary>
    private async Task<MeasurementImportResult> ImportVideoFromCurrentProjectAsync(
        string selectedFilePath,
        Measurement measurement)
    {
        _logger?.LogInformation("Import Scenario 2: VX-linked video at {FilePath}", selectedFilePath);

        var fileName = Path.GetFileName(selectedFilePath);

        Guid? observationMediaPK;
        try
        {
            // Only the file name is matched, so the same name in two folders resolves to whichever
            // record the provider returns.
            observationMediaPK = await _modelDataProvider.FindObservationMediaPKByFileNameAsync(fileName);
        }
        catch (Exception ex)
        {
            throw new InvalidOperationException(
                $"Error querying observation media (SECOBSMM) for file '{fileName}': {ex.Message}", ex);
        }

        if (!observationMediaPK.HasValue)
            throw new InvalidOperationException(
                $"No observation media (SECOBSMM) found for file '{fileName}'. " +
                $"The file may not be linked to any VX observation.");

        // A measurement holds either a copied video path or a media link, never both; clearing the
        // path keeps that rule.
        measurement.VideoRelativePath = null;
        measurement.LinkedObservationMediaId = observationMediaPK.Value.ToString();

        if (string.IsNullOrWhiteSpace(measurement.LinkedObservationMediaId))
            throw new InvalidOperationException(
                $"Failed to set observation media ID (SECOBSMM_PK) for file '{fileName}'.");

        _logger?.LogInformation(
            "Linked observation media {ObservationMediaPK} to measurement {MeasurementId}.",
            observationMediaPK,
            measurement.MeasurementId);

        // The measurement is persisted only after the link is set and checked, so a failed lookup
        // leaves the stored record unchanged.
        await _modelDataProvider.UpdateMeasurementAsync(measurement);

        return MeasurementImportResult.Success(selectedFilePath);
    }

    /// <summary>
    /// Import Scenario 3: Video is external to the current project – copy to the measurement folder.
    /// </summary>
    private async Task<MeasurementImportResult> ImportExternalVideoAsync(
        string selectedFilePath,
        Measurement measurement)
    {
        _logger?.LogInformation("Import Scenario 3: external video at {FilePath}", selectedFilePath);

        var extension = Path.GetExtension(selectedFilePath);
        var targetVideoPath = Path.Combine(measurement.Paths!.RootDirectory, $"video{extension}");

        try
        {
            await Task.Run(() =>
            {
                // Overwrite lets a re-import replace an earlier video of the same extension; a
                // video left from a different extension stays in place.
                File.Copy(selectedFilePath, targetVideoPath, overwrite: true);
            });

            _logger?.LogInformation("Copied video file to {TargetPath}", targetVideoPath);
        }
        catch (Exception ex)
        {
            _logger?.LogError(ex, "Failed to copy video file from {Source} to {Target}",
                selectedFilePath, targetVideoPath);

            // Clean up partial copy
            if (File.Exists(targetVideoPath))
            {
                // A failed cleanup is only logged so the original copy error is still the one
                // thrown.
                try { File.Delete(targetVideoPath); } catch (Exception cleanupEx)
                {
                    _logger?.LogWarning(cleanupEx, "Failed to clean up partial video copy at {Path}", targetVideoPath);
                }
            }

            throw new IOException($"Failed to copy video file from '{selectedFilePath}' to measurement folder: {ex.Message}", ex);
        }

        // Runs after the video copy succeeds, so a VIF failure throws with the new video already
        // in place and the measurement not yet updated.
        CopyCompanionVifFile(selectedFilePath, measurement.Paths!.RootDirectory);

        // The stored path is relative to the project folder so the project can be moved; for
        // example "Module\Spirallo\<id>\video.mp4".
        var relativePath = Path.GetRelativePath(measurement.Paths!.ProjectDirectory, targetVideoPath);
        
        if (string.IsNullOrWhiteSpace(relativePath))
            throw new InvalidOperationException(
                $"Failed to compute relative video path for measurement {measurement.MeasurementId}.");

        measurement.VideoRelativePath = relativePath;
        // Clears any earlier media link so the copied video is the only source.
        measurement.LinkedObservationMediaId = null;
        _logger?.LogInformation("Set relative video path '{RelativePath}' for measurement {MeasurementId}.",
            relativePath, measurement.MeasurementId);

        await _modelDataProvider.UpdateMeasurementAsync(measurement);

        return MeasurementImportResult.Success(targetVideoPath);
    }

    /// <summary>
    /// Copies a companion VIF file if one exists next to the source video.
    /// Missing VIF files are not an error: the index will be generated from the imported video.
    /// The copied file is always renamed to \video.txt.
    /// </summary>
    private void CopyCompanionVifFile(string sourceVideoPath, string targetDirectory)
    {
        var targetVifPath = Path.Combine(targetDirectory, "video.txt");
        // The VIF must sit beside the video with the same base name: "clip.mp4" looks for
        // "clip.txt".
        var sourceVifPath = Path.ChangeExtension(sourceVideoPath, ".txt");

        if (!File.Exists(sourceVifPath))
        {
            // Drop any stale VIF from a previous import so preprocessing does not
            // read offsets from an old video recording.
            if (File.Exists(targetVifPath))
            {
                File.Delete(targetVifPath);
            }

            _logger?.LogInformation(
                "No companion VIF at '{VifPath}'; the index will be generated from the imported video.",
                sourceVifPath);
            return;
        }

        try
        {
            File.Copy(sourceVifPath, targetVifPath, overwrite: true);
            _logger?.LogInformation("Copied VIF file from {Source} to {Target}", sourceVifPath, targetVifPath);
        }
        catch (Exception ex)
        {
            throw new IOException(
                $"Failed to copy VIF file from '{sourceVifPath}' to '{targetVifPath}': {ex.Message}", ex);
        }
    }
}

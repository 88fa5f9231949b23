/*
 * Gets the start and end time of a recorded video by running the external SpiralloLib tool on the
 * video's index file and reading the JSON it writes. The index file path comes from the provider
 * chosen for the recording type. The tool is first looked for under the application root, then run
 * with the VIF path and output directory and awaited until it exits. The JSON result is accepted
 * only if StartTime >= 0 and EndTime > StartTime. Each failing step is logged and raised as an
 * exception, so callers get either a checked range or an exception.
 */
using Microsoft.Extensions.Logging;
using System;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using ValvaRia.Spirallo;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features
{
    public class VideoRangeProvider : IVideoRangeProvider
    {
        private readonly ILogger<VideoRangeProvider> _logger;
        private readonly IVideoIndexFileProviderFactory _videoIndexFileProviderFactory;

        public VideoRangeProvider(
            ILogger<VideoRangeProvider> logger,
            IVideoIndexFileProviderFactory videoIndexFileProviderFactory)
        {
            _logger = logger;
            // The factory is required. The logger may be null, so every log call uses ?. on it.
            _videoIndexFileProviderFactory = videoIndexFileProviderFactory ?? throw new ArgumentNullException(nameof(videoIndexFileProviderFactory));
        }

        public async Task<VideoRange> RetrieveVideoRangeAsync(string videoFilePath, string outputDirectory, VideoRecordingType recordingType)
        {
            ArgumentException.ThrowIfNullOrWhiteSpace(videoFilePath);
            ArgumentException.ThrowIfNullOrWhiteSpace(outputDirectory);

            var provider = _videoIndexFileProviderFactory.GetVideoIndexFileProvider(recordingType);
            // The type-specific provider derives the VIF path from the video path, and the VIF's
            // file name also names the JSON output below.
            var vifPath = provider.GetVideoIndexFilePath(videoFilePath);

            _logger?.LogInformation(
                "Retrieving video range from SpiralloLib for video '{VideoFilePath}', VIF '{VifPath}', output directory '{OutputDirectory}'",
                videoFilePath, vifPath, outputDirectory);

            // A missing tool is reported here as InvalidOperationException before any parameters
            // are built or a run is tried.
            if (!SpiralloApiWrapper.SpiralloAvailable(TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath))
            {
                _logger?.LogError("SpiralloLib executable not found or not available");
                throw new InvalidOperationException("SpiralloLib executable not found. Ensure the Spiral Laser module is properly installed.");
            }

            var parameters = new SpiralloVideoRangeApiParameters
            {
                VifPath = vifPath,
                OutputPath = outputDirectory
            };

            var spiralloApi = new SpiralloApiWrapper();
            try
            {
                // RunSpirallo is moved to a pool thread, and WaitForExit is then awaited so the
                // JSON is read only after the tool has finished; an exception from either step is
                // wrapped with the VIF path.
                await Task.Run(() => spiralloApi.RunSpirallo(parameters));
                await spiralloApi.WaitForExit();
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "SpiralloLib --video-range execution failed for VIF '{VifPath}'", vifPath);
                throw new InvalidOperationException($"SpiralloLib --video-range execution failed for VIF '{vifPath}'.", ex);
            }

            // Example: VIF C:\rec\clip1.vif and output D:\out give D:\out\clip1_video_range.json.
            var jsonFileName = Path.GetFileNameWithoutExtension(vifPath) + "_video_range.json";
            var jsonFilePath = Path.Combine(outputDirectory, jsonFileName);

            _logger?.LogDebug("Looking for video range JSON at '{JsonFilePath}'", jsonFilePath);

            // A run that ends without this file still counts as a failure.
            if (!File.Exists(jsonFilePath))
            {
                _logger?.LogError("Video range JSON file not found at '{JsonFilePath}'. VIF='{VifPath}', OutputDir='{OutputDirectory}'",
                    jsonFilePath, vifPath, outputDirectory);
                throw new FileNotFoundException($"Video range JSON file not found at '{jsonFilePath}'. Spiral Laser processing may have failed to produce output.", jsonFilePath);
            }

            VideoRange videoRange;
            try
            {
                var jsonContent = await File.ReadAllTextAsync(jsonFilePath);
                // Only JsonException is wrapped; a literal null document becomes
                // InvalidOperationException, and I/O errors pass through unchanged.
                videoRange = JsonSerializer.Deserialize<VideoRange>(jsonContent)
                    ?? throw new InvalidOperationException("Deserialized VideoRange is null.");
            }
            catch (JsonException ex)
            {
                _logger?.LogError(ex, "Failed to parse video range JSON at '{JsonFilePath}'", jsonFilePath);
                throw new InvalidOperationException($"Failed to parse video range JSON at '{jsonFilePath}'. The file may be corrupted.", ex);
            }

            // Example: start 0 and end 12 pass; start 5 with end 5, or start 8 with end 3, throw.
            if (videoRange.StartTime < 0 || videoRange.EndTime <= 0 || videoRange.EndTime <= videoRange.StartTime)
            {
                _logger?.LogError("Invalid video range values: startTime={StartTime}, endTime={EndTime} from '{JsonFilePath}'",
                    videoRange.StartTime, videoRange.EndTime, jsonFilePath);
                throw new InvalidOperationException($"Invalid video range: startTime ({videoRange.StartTime}) must be greater than or equal to 0 and endTime ({videoRange.EndTime}) must be greater than startTime.");
            }

            _logger?.LogInformation("Video range retrieved: startTime={StartTime}s, endTime={EndTime}s", videoRange.StartTime, videoRange.EndTime);

            return videoRange;
        }
    }
}

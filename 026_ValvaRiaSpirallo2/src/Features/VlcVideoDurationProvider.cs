/*
 * Reads a video file's duration by asynchronously parsing it as local media with LibVLC. It
 * returns null, never throwing, when the file is missing, parsing fails or no positive duration is
 * reported. The logger is optional, so every log call is null-conditional.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using LibVLCSharp.Shared;
using Microsoft.Extensions.Logging;
using ValvaRia.Spirallo2.Features.Interfaces;

namespace ValvaRia.Spirallo2.Features
{
    /// <summary>
    /// Determines video file duration by parsing the file with LibVLCSharp.
    /// </summary>
    public class VlcVideoDurationProvider : IVideoDurationProvider
    {
        private readonly ILogger<VlcVideoDurationProvider> _logger;
        private readonly LibVLC _libVlc;

        public VlcVideoDurationProvider(LibVLC libVlc, ILogger<VlcVideoDurationProvider> logger = null)
        {
            _libVlc = libVlc ?? throw new ArgumentNullException(nameof(libVlc));
            _logger = logger;
        }

        /// <summary>
        /// Parses the file using LibVLC's Media API to extract its duration.
        /// </summary>
        public async Task<TimeSpan?> GetVideoDurationAsync(string filePath)
        {
            // Checking first means no media object is built for a missing path.
            if (!File.Exists(filePath))
            {
                _logger?.LogError("Video file not found when reading duration: {FilePath}", filePath);
                return null;
            }

            try
            {
                using var media = new Media(_libVlc, filePath);
                // Awaited before reading Duration, because parsing is what fills it in; ParseLocal
                // keeps parsing to the local file.
                await media.Parse(MediaParseOptions.ParseLocal);

                // Duration is in milliseconds, e.g. 90500 becomes 00:01:30.5; zero or negative
                // gives null.
                if (media.Duration <= 0)
                {
                    _logger?.LogWarning("Video duration is zero or negative for file: {FilePath}", filePath);
                    return null;
                }

                return TimeSpan.FromMilliseconds(media.Duration);
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Failed to read video duration from file: {FilePath}", filePath);
                return null;
            }
        }
    }
}

/*
 * Chooses the video index file provider for a recording type: Ethernet gets the Ethernet provider,
 * Default and Hdmi share the default one, and any other value throws NotSupportedException.
 */
using Microsoft.Extensions.Logging;
using System;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features
{
    public class VideoIndexFileProviderFactory : IVideoIndexFileProviderFactory
    {
        /// <summary>
        /// Optional; when it is null the providers are created with a null logger.
        /// </summary>
        private readonly ILoggerFactory? _loggerFactory;

        public VideoIndexFileProviderFactory(ILoggerFactory? loggerFactory = null)
        {
            _loggerFactory = loggerFactory;
        }

        public IVideoIndexFileProvider GetVideoIndexFileProvider(VideoRecordingType recordingType = VideoRecordingType.Default)
        {
            // A new provider is built on every call and nothing is cached.
            return recordingType switch
            {
                VideoRecordingType.Ethernet =>
                    new EthernetVideoIndexFileProvider(_loggerFactory?.CreateLogger<EthernetVideoIndexFileProvider>()),

                VideoRecordingType.Default or VideoRecordingType.Hdmi =>
                    new DefaultVideoIndexFileProvider(_loggerFactory?.CreateLogger<DefaultVideoIndexFileProvider>()),

                _ => throw new NotSupportedException(
                    $"Video recording type '{recordingType}' is not supported.")
            };
        }
    }
}

/*
 * Creates the video grabber for a measurement mode. Only Laser is supported; it yields a GStreamer
 * recorder whose options are a copy of the configured ones with the multicast interface filled in.
 * ResolveMulticastInterfaceAsync picks that interface: it uses detection when the setting is
 * "Auto" or empty, otherwise the configured name if the detector lists it, otherwise detection
 * again. If all of these fail, it returns an empty string, meaning the OS default. The last result
 * is kept in LastResolvedInterface.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using ValvaRia.Gstreamer.StreamRecorder;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Models;
using ValvaRia.VideoInterfaces;

namespace ValvaRia.Spirallo2.Features
{
	public class VideoGrabberFactory : IVideoGrabberFactory
	{
		private readonly ILogger<VideoGrabberFactory> _logger;
		private readonly GstreamerRecorderOptions _gstreamerOptions;
		private readonly IMulticastInterfaceDetector _interfaceDetector;
		private readonly SpiralloSettings _spiralloSettings;
		private string _lastResolvedInterface = string.Empty;

		public string LastResolvedInterface => _lastResolvedInterface;

		public VideoGrabberFactory(
			ILogger<VideoGrabberFactory> logger,
			IOptions<GstreamerRecorderOptions> gstreamerOptions,
			IMulticastInterfaceDetector interfaceDetector,
			SpiralloSettings spiralloSettings)
		{
			_logger = logger;
			_gstreamerOptions = gstreamerOptions.Value;
			_interfaceDetector = interfaceDetector;
			_spiralloSettings = spiralloSettings;
		}

		public async Task<IBasicVideoGrabber> GetVideoGrabberAsync(MeasurementMode mode, CancellationToken cancellationToken = default)
		{
			// Any other mode throws NotSupportedException, and interface resolution runs only for
			// Laser. The recorder gets a NullLogger, while its pause/resume diagnostics go to this
			// factory's logger at Debug level; the last argument tells the recorder whether Debug
			// logging is enabled.
			return mode switch
			{
				MeasurementMode.Laser => new GstreamerRecorder(
					await ResolveGstreamerOptionsAsync(cancellationToken),
					new TORLATIX.Core.Logs.NullLogger(),
					diagnostics => _logger.LogDebug("GStreamer pause/resume trace: {Diagnostics}", diagnostics),
					_logger.IsEnabled(LogLevel.Debug)),
				_ => throw new NotSupportedException($"Measurement mode '{mode}' is not supported.")
			};
		}

		private async Task<GstreamerRecorderOptions> ResolveGstreamerOptionsAsync(CancellationToken cancellationToken)
		{
			var multicastInterface = await ResolveMulticastInterfaceAsync(cancellationToken);
			_lastResolvedInterface = multicastInterface;

			// The interface is set on the object returned by Clone, so _gstreamerOptions keeps its
			// configured value for later calls.
			var resolvedOptions = _gstreamerOptions.Clone();
			resolvedOptions.MulticastInterface = multicastInterface;
			return resolvedOptions;
		}

		private async Task<string> ResolveMulticastInterfaceAsync(CancellationToken cancellationToken)
		{
			// The comparison with "Auto" is case-sensitive, so "auto" is treated as a manual
			// interface name.
			var configuredInterface = _spiralloSettings.MulticastInterface;

			// Auto mode or empty/null: always attempt detection
			if (configuredInterface == "Auto" || string.IsNullOrEmpty(configuredInterface))
			{
				_logger.LogInformation("MulticastInterface mode is Auto - attempting to detect");

				try
				{
					var detectedInterface = await _interfaceDetector.DetectMulticastInterfaceAsync(
						_gstreamerOptions.Address,
						_gstreamerOptions.Port,
						cancellationToken);

					if (!string.IsNullOrEmpty(detectedInterface))
					{
						_logger.LogInformation("Multicast interface auto-detected: {Interface}", detectedInterface);
						return detectedInterface;
					}
				}
				catch (OperationCanceledException)
				{
					// Cancellation is passed on to the caller instead of ending in the OS-default
					// fallback.
					throw;
				}
				catch (Exception ex)
				{
					_logger.LogError(ex, "Multicast interface detection encountered an error");
				}

				// Auto mode failed: fall back to OS default instead of retrying detection
				_logger.LogInformation("Multicast interface detection failed, falling back to empty string (OS default)");
				return string.Empty;
			}

			// Manual configuration: use the configured interface
			var availableInterfaces = _interfaceDetector.GetAvailableInterfaces();

			// A null list from the detector counts as the configured interface being unavailable.
			if (availableInterfaces != null && availableInterfaces.Contains(configuredInterface))
			{
				_logger.LogInformation("MulticastInterface is manually configured and available: {Interface}", configuredInterface);
				return configuredInterface;
			}

			// Manual interface unavailable: fall back to detection
			_logger.LogWarning(
				"Manually configured interface '{Interface}' is no longer available. Falling back to Auto detection.",
				configuredInterface);

			try
			{
				var fallbackInterface = await _interfaceDetector.DetectMulticastInterfaceAsync(
					_gstreamerOptions.Address,
					_gstreamerOptions.Port,
					cancellationToken);

				if (!string.IsNullOrEmpty(fallbackInterface))
				{
					_logger.LogInformation("Fallback detection found interface: {Interface}", fallbackInterface);
					return fallbackInterface;
				}
			}
			catch (Exception ex)
			{
				// On this path every exception, cancellation included, is logged and ends in the
				// empty-string result.
				_logger.LogError(ex, "Fallback detection failed");
			}

			// Both manual and detection failed: use OS default
			_logger.LogInformation("No interface found, using OS default");
			return string.Empty;
		}
	}
}

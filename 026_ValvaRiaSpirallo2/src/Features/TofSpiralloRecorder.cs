/*
 * Records ToF measurements by collecting the data points raised by the MQTT handler's
 * TofDataReceived event, then writes them to the measurement file when recording stops. Start must
 * come before Stop. Start clears old points, sets the collecting flag and subscribes; Stop clears
 * the flag, unsubscribes and passes the points to the file writer. Pause and Resume only flip the
 * flag, so the subscription stays in place while points are ignored.
 */
using System.Collections.Concurrent;
using Microsoft.Extensions.Logging;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features
{
	public class TofSpiralloRecorder : ISpiralloRecorder
	{
		private readonly ConcurrentBag<TofDataPoint> _collectedDataPoints = new();
		private readonly ISpiralloMqttHandler _mqttHandler;
		private readonly ITofDataFileWriter _fileWriter;
		private readonly ILogger<TofSpiralloRecorder> _logger;
		private Measurement? _measurement;
		/// <summary>
		/// The flag is 1 while points are accepted and 0 otherwise. It is written with Interlocked
		/// and read with Volatile.Read so that a change made on one thread is seen by the handler
		/// on another.
		/// </summary>
		private volatile int _isCollecting;

		public string FilePath { get; set; } = string.Empty;

		public nint LiveVideoPanelHandle { get; set; }

		public VideoRecordingType RecordingType => VideoRecordingType.Default;

		public TofSpiralloRecorder(
			ISpiralloMqttHandler mqttHandler,
			ITofDataFileWriter fileWriter,
			ILogger<TofSpiralloRecorder> logger)
		{
			_mqttHandler = mqttHandler;
			_fileWriter = fileWriter;
			_logger = logger;
		}

		public void InitAndStartPreview() { }

		public Task InitAndStartPreviewAsync(CancellationToken cancellationToken)
		{
			return Task.CompletedTask;
		}

		public void Start(Measurement measurement)
		{
			_measurement = measurement;
			measurement.Status = MeasurementStatus.Recording;
			measurement.StartTime = TimeSpan.Zero;

			// Clearing before the flag is set keeps points from an earlier run out of this file.
			_collectedDataPoints.Clear();
			Interlocked.Exchange(ref _isCollecting, 1);

			FilePath = measurement.Paths.MeasurementFilePath;

			_mqttHandler.TofDataReceived += OnTofDataReceived;

			_logger?.LogInformation("ToF recording started for measurement {MeasurementId}", measurement.MeasurementId);
		}

		public Task StartAsync(Measurement measurement, CancellationToken cancellationToken)
		{
			// Each async variant just runs its synchronous counterpart on the thread pool.
			return Task.Run(() => Start(measurement), cancellationToken);
		}

		public void Stop()
		{
			if (_measurement == null)
			{
				// Stop without a prior Start throws, because the log line needs the measurement.
				throw new InvalidOperationException("Cannot stop: no measurement has been started.");
			}

			Interlocked.Exchange(ref _isCollecting, 0);

			_mqttHandler.TofDataReceived -= OnTofDataReceived;

			// The bag keeps no order, but the writer sorts the points by timestamp before writing
			// them.
			_fileWriter.WriteToFile(FilePath, _collectedDataPoints);

			_logger?.LogInformation(
				"ToF recording stopped for measurement {MeasurementId}. Data written to {FilePath}",
				_measurement.MeasurementId,
				FilePath);
		}

		public Task StopAsync(CancellationToken cancellationToken)
		{
			return Task.Run(Stop, cancellationToken);
		}

		public void Pause()
		{
			Interlocked.Exchange(ref _isCollecting, 0);
			_logger?.LogDebug("ToF recording paused");
		}

		public Task PauseAsync(CancellationToken cancellationToken)
		{
			return Task.Run(Pause, cancellationToken);
		}

		public void Resume()
		{
			Interlocked.Exchange(ref _isCollecting, 1);
			_logger?.LogDebug("ToF recording resumed");
		}

		public Task ResumeAsync(CancellationToken cancellationToken)
		{
			return Task.Run(Resume, cancellationToken);
		}

		public Task<bool> WaitForRecordingReadyAsync(TimeSpan timeout, CancellationToken cancellationToken)
		{
			// ToF recording is ready once collection starts - no external process to initialize
			return Task.FromResult(true);
		}

		private void OnTofDataReceived(object sender, TofDataPoint dataPoint)
		{
			if (Volatile.Read(ref _isCollecting) == 1)
			{
				_collectedDataPoints.Add(dataPoint);
			}
		}
	}
}

/*
 * Runs the external Spirallo ToF processing on a recorded data file and reports the outcome as a
 * ProcessingResult. ExecuteAsync chooses the output directory and calls ProcessAndValidateAsync,
 * which builds the run parameters and awaits RunMeasurementAsync. Only if that run succeeded does
 * it ask the output validator to check the results. While the process runs, standard output lines
 * that carry progress become percent values for the caller, and error output is logged.
 */
using System.Diagnostics;
using Microsoft.Extensions.Logging;
using ValvaRia.Spirallo;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features
{
	public class TofMeasurementProcessingFeature : ISpiralloMeasurementProcessingFeature
	{
		private readonly ILogger<TofMeasurementProcessingFeature>? _logger;
		private readonly IMeasurementProcessingOutputValidator _outputValidator;

		public TofMeasurementProcessingFeature(
			ILogger<TofMeasurementProcessingFeature>? logger,
			IMeasurementProcessingOutputValidator outputValidator)
		{
			_logger = logger;
			_outputValidator = outputValidator;
		}

		private ISpiralloApiParameters CreateRunParameters(string videoPath, string spiralloOutputPath)
		{
			// The path passed in as videoPath is handed to Spirallo as its ToF data file.
			return new SpiralloToFApiParameters
			{
				TofDataFile = videoPath,
				OutputPath = spiralloOutputPath,
			};
		}

		private async Task<bool> RunMeasurementAsync(ISpiralloApiParameters parameters, Action<int> updateProgressPercent)
		{
			ArgumentNullException.ThrowIfNull(parameters, nameof(parameters));
			ArgumentNullException.ThrowIfNull(updateProgressPercent, nameof(updateProgressPercent));
			var spiralloApi = new SpiralloApiWrapper();
			DataReceivedEventHandler outputDataReceived = (_, args) =>
			{
				if (args == null)
				{
					return;
				}

				if (args.Data?.Contains("Processing progress:") == true)
				{
					// Takes the text after the last marker: "Processing progress: 42%" gives "
					// 42%", which is trimmed to "42" and reported as 42. Lines whose remainder
					// does not parse as an integer are skipped.
					var portionOfProgress = args.Data.Split("Processing progress:").LastOrDefault()?.Trim().TrimEnd('%');
					if (int.TryParse(portionOfProgress, out int percent))
					{
						updateProgressPercent.Invoke(percent);
					}
				}
			};
			spiralloApi.ErrorReceived += ProcessErrorReceived;
			spiralloApi.OutputDataReceived += outputDataReceived;

			try
			{
				// RunSpirallo runs on the thread pool so the caller is not blocked while it
				// starts. Success here means only that neither this call nor WaitForExit threw.
				await Task.Run(() => spiralloApi.RunSpirallo(parameters));
				await spiralloApi.WaitForExit();
				return true;
			}
			catch (Exception ex)
			{
				_logger?.LogError(ex, "Exception while running Spirallo ToF processing");
				return false;
			}
			finally
			{
				// Detaching both handlers stops any further progress or error callbacks once this
				// method has returned.
				spiralloApi.ErrorReceived -= ProcessErrorReceived;
				spiralloApi.OutputDataReceived -= outputDataReceived;
			}
		}

		private async Task<ProcessingResult> ProcessAndValidateAsync(
			string videoFileName,
			string outputPath,
			MeasurementPaths paths,
			Action<int> updateProgressPercent)
		{
			var parameters = CreateRunParameters(videoFileName, outputPath);

			var processingSuccess = await RunMeasurementAsync(parameters, updateProgressPercent);
			if (!processingSuccess)
			{
				_logger?.LogError("ToF RunMeasurementAsync reported failure. OutputPath='{OutputPath}'", outputPath);
				return ProcessingResult.Failure(FailureReasonCode.ProcessingFailed, "ToF processing reported failure.");
			}

			// Validation runs only after a successful run, so a failed run is reported as
			// ProcessingFailed and never as OutputValidationFailed.
			var isValid = _outputValidator.ValidateOutput(videoFileName, outputPath, paths);
			if (isValid)
			{
				return ProcessingResult.Success();
			}

			_logger?.LogError("ToF output validation failed. OutputPath='{OutputPath}'", outputPath);
			return ProcessingResult.Failure(FailureReasonCode.OutputValidationFailed, "ToF output validation failed.");
		}

		private void ProcessErrorReceived(object sender, DataReceivedEventArgs args)
		{
			if (!string.IsNullOrEmpty(args?.Data))
			{
				_logger?.LogError("Spirallo ToF error: {ErrorData}", args.Data);
			}

			// If the error line arrives after the process has exited, the exit code is logged as
			// well.
			if (sender is Process process && process.HasExited)
			{
				_logger?.LogError("Spirallo ToF process exited with code: {ExitCode}", process.ExitCode);
			}
		}

		public async Task<ProcessingResult> ExecuteAsync(
			Measurement measurement,
			string videoFilePath,
			VideoRecordingType recordingType,
			Action<int> updateProgressPercent)
		{
			// Without a configured output directory, results go to an "Output" folder beside the
			// input file, e.g. C:\data\run.tof gives C:\data\Output.
			var outputPath = measurement.Paths?.OutputDirectory
				?? Path.Combine(Path.GetDirectoryName(videoFilePath) ?? string.Empty, "Output");

			return await ProcessAndValidateAsync(
				videoFilePath,
				outputPath,
				measurement.Paths,
				updateProgressPercent);
		}

		public string AddCalibrationInformation(string videoFilePath, VideoRecordingType recordingType, SpiralloSettings? measurementSettings = null)
		{
			// Nothing is added for ToF; every call returns the empty string.
			return string.Empty;
		}

		public Task<ProcessingResult> ExecuteWithExistingIndexAsync(
			Measurement measurement,
			string videoFilePath,
			VideoRecordingType recordingType,
			Action<int> updateProgressPercent)
		{
			// This runs the same path as ExecuteAsync, with no separate handling for an existing
			// index.
			return ExecuteAsync(measurement, videoFilePath, recordingType, updateProgressPercent);
		}

		public Task<ProcessingResult> ExecuteImportedAsync(
			Measurement measurement,
			string videoFilePath,
			VideoRecordingType recordingType,
			Action<int> updateProgressPercent)
		{
			// Imported data also goes through ExecuteAsync unchanged.
			return ExecuteAsync(measurement, videoFilePath, recordingType, updateProgressPercent);
		}
	}
}

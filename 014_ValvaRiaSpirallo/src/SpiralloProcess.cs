/*
 * Launches an external Spirallo executable with arguments built from a parameter object, and
 * relays its output, errors and exit through events. SpiralloApiParameters validates its fields
 * and turns them into a quoted command line, reading config file paths that SpiralloApiWrapper
 * holds statically. SpiralloAvailable can redirect those static paths, so it must run before
 * GetRunParameters for a different root to take effect. RunSpirallo starts the process with
 * redirected streams, OnExit reports the exit code and clears the process, and WaitForExit awaits
 * the process while one is held.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace ValvaRia.Spirallo
{
    /// <summary>
    /// Plain text settings where an empty string means unset; every value passes through
    /// QuoteArgument before it reaches the command line.
    /// </summary>
    public class SpiralloApiParameters : ISpiralloApiParameters
    {
        public string VideoPath { get; set; } = string.Empty;
        public string VideoIndexFilePath { get; set; } = string.Empty;
        public string OutputPath { get; set; } = string.Empty;
        public string CameraName { get; set; } = string.Empty;
        public string StartTime { get; set; } = string.Empty;
        public string EndTime { get; set; } = string.Empty;

        public string CalibrationSlope { get; set; } = string.Empty;

        public string CalibrationIntercept { get; set; } = string.Empty;

        public bool UseCalibration { get; set; } = false;

        public string SmoothingConfigFilePath { get; set; } = string.Empty;

        /// <summary>
        /// Throws ArgumentException when any of the six core values is null or empty. It also
        /// throws when calibration is on without both calibration values. Optional parts are
        /// appended in a fixed order: first calibration, then the smoothing config file.
        /// </summary>
        public string GetRunParameters()
        {
            if (string.IsNullOrEmpty(VideoPath) ||
                string.IsNullOrEmpty(VideoIndexFilePath) ||
                string.IsNullOrEmpty(OutputPath) ||
                string.IsNullOrEmpty(CameraName) ||
                string.IsNullOrEmpty(StartTime) ||
                string.IsNullOrEmpty(EndTime))
            {
                throw new ArgumentException("Missing parameters");
            }
            string parameters = $"--mode video " +
                                $"--video-file {QuoteArgument(VideoPath)} " +
                                $"--vif-file {QuoteArgument(VideoIndexFilePath)} " +
                                $"--output-dir {QuoteArgument(OutputPath)} " +
                                $"--camera-config-file {QuoteArgument(SpiralloApiWrapper.DevicesConfigPath)} " +
                                $"--image-processing-config-file {QuoteArgument(SpiralloApiWrapper.CameraPresetsPath)} " +
                                $"--camera-name {QuoteArgument(CameraName)} " +
                                $"--time-range {QuoteArgument(StartTime)} {QuoteArgument(EndTime)}";
            if (UseCalibration)
            {
                if (string.IsNullOrEmpty(CalibrationIntercept) || string.IsNullOrEmpty(CalibrationSlope))
                {
                    throw new ArgumentException("Calibration parameters are missing");
                }

                // Slope comes before intercept, as two separate quoted arguments.
                parameters += " --calibration " + QuoteArgument(this.CalibrationSlope) + " " + QuoteArgument(this.CalibrationIntercept);
            }

            if (!string.IsNullOrEmpty(SmoothingConfigFilePath))
            {
                parameters += " --smoothing-config-file " + QuoteArgument(SmoothingConfigFilePath);
            }

            return parameters;
        }

        /// <summary>
        /// Wraps a value in double quotes following the Windows argument-parsing convention.
        /// Backslashes are literal unless they precede a quote; then they are doubled and one more
        /// is added to escape the quote. Trailing backslashes are doubled so they cannot escape the
        /// closing quote. So a\"b becomes "a\\\"b", C:\dir\ becomes "C:\dir\\", and null becomes
        /// "".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            var builder = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value ?? string.Empty)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }

                if (c == '"')
                {
                    builder.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    builder.Append('\\', backslashes);
                }

                builder.Append(c);
                backslashes = 0;
            }

            builder.Append('\\', backslashes * 2);
            builder.Append('"');
            return builder.ToString();
        }

        /// <summary>
        /// Builds a one-line description for logging. Calibration values appear whenever they are
        /// set, even if UseCalibration is false, and values are shown in single quotes without
        /// escaping.
        /// </summary>
        public string GetLoggerData()
        {
            return $"running spirallo: " +
                                $"VideoPath '{VideoPath}' " +
                                $"VideoIndexFilePath '{VideoIndexFilePath}' " +
                                $"OutputPath '{OutputPath}' " +
                                $"DevicesConfigPath '{SpiralloApiWrapper.DevicesConfigPath}' " +
                                $"CameraPresetsPath '{SpiralloApiWrapper.CameraPresetsPath}' " +
                                $"CameraName '{CameraName}' " +
                                $"StartTime '{StartTime}' " +
                                $"EndTime '{EndTime}'" +
                                $"{(string.IsNullOrEmpty(CalibrationSlope) ? string.Empty : " CalibrationSlope '" + CalibrationSlope + "'")}" +
                                $"{(string.IsNullOrEmpty(CalibrationIntercept) ? string.Empty : " CalibrationIntercept '" + CalibrationIntercept + "'")}" +
                                $"{(string.IsNullOrEmpty(SmoothingConfigFilePath) ? string.Empty : " SmoothingConfigFilePath '" + SmoothingConfigFilePath + "'")}";
        }
    }

    /// <summary>
    /// Keeps the executable and config paths in static fields shared by every instance, and one
    /// process reference per instance; a second run replaces the reference to the first.
    /// </summary>
    public class SpiralloApiWrapper
    {
        private static string spiralloDirectory = "C:\\Program Files (x86)\\TORLATIX\\Spirallo";
        private static string spiralloExePath = Path.Combine(spiralloDirectory, "ValvariaSpirallo.exe");
        internal static string CameraPresetsPath = Path.Combine(spiralloDirectory, "ParallelLaserPresets 1.json");
        public static string DevicesConfigPath = Path.Combine(spiralloDirectory, "ParallelLaserDevices 1.json");
        private bool spiralloRunning;
        private Process spirallo;

        public static readonly string DefaultCameraName = "Ipek RCX90 new";

        /// <summary>
        /// When the given root exists, points every static path at a Spirallo folder under it;
        /// otherwise the current paths stay. In both cases it reports whether the executable exists
        /// at the resulting path. The change applies to all instances and to later GetRunParameters
        /// calls.
        /// </summary>
        public static bool SpiralloAvailable(string actualRootDirectory)
        {
            if (Directory.Exists(actualRootDirectory))
            {
                spiralloDirectory = Path.Combine(actualRootDirectory, "Spirallo");
                spiralloExePath = Path.Combine(spiralloDirectory, "ValvariaSpirallo.exe");
                CameraPresetsPath = Path.Combine(spiralloDirectory, "ParallelLaserPresets 1.json");
                DevicesConfigPath = Path.Combine(spiralloDirectory, "ParallelLaserDevices 1.json");
            }
            return File.Exists(spiralloExePath);
        }

        public event DataReceivedEventHandler ErrorReceived;

        public event DataReceivedEventHandler OutputDataReceived;

        public event EventHandler Exited;

        /// <summary>
        /// Reports the executable, argument string and exit code of a finished run.
        /// </summary>
        public delegate void ProcessInfoEventHandler(SpiralloApiWrapper sender, string executable, string arguments, int exitCode);
        public event ProcessInfoEventHandler ProcessInfo;

        /// <summary>
        /// Parameters are validated before the process is built, so a missing value throws before
        /// anything starts. Output and error lines arrive asynchronously on background threads.
        /// </summary>
        public void RunSpirallo(ISpiralloApiParameters parameters)
        {
            spiralloRunning = true;
            string runParameters = parameters.GetRunParameters();
            var startInfo = new ProcessStartInfo
            {
                FileName = spiralloExePath,
                Arguments = runParameters,
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
                CreateNoWindow = true
            };

            spirallo = new Process();
            spirallo.StartInfo = startInfo;
            // Adds the handlers subscribed at this moment. Handlers added to ErrorReceived or
            // OutputDataReceived after this call do not receive lines from this process.
            spirallo.ErrorDataReceived += ErrorReceived;
            spirallo.OutputDataReceived += OutputDataReceived;
            spirallo.Exited += OnExit;
            // Without this, the Exited event and so OnExit would not fire.
            spirallo.EnableRaisingEvents = true;
            spirallo.Start();
            // Asynchronous reading can begin only after Start, and it depends on the redirection
            // flags set above.
            spirallo.BeginOutputReadLine();
            spirallo.BeginErrorReadLine();
        }

        /// <summary>
        /// Reports the exit code, detaches the exit handler and clears the process reference, then
        /// raises Exited. The output handlers stay, since Exited can come before the last lines.
        /// </summary>
        private void OnExit(object sender, EventArgs args)
        {
            spiralloRunning = false;
            if (spirallo != null)
            {
                ProcessInfo?.Invoke(this, spirallo.StartInfo.FileName, spirallo.StartInfo.Arguments, spirallo.ExitCode);
                spirallo.Exited -= OnExit;
                spirallo = null;
            }

            Exited?.Invoke(sender, args);
        }

        /// <summary>
        /// Completes at once when no process is held, including after OnExit has cleared the
        /// reference.
        /// </summary>
        public async Task WaitForExit()
        {
            if (spirallo != null)
            {
                await spirallo.WaitForExitAsync();
            }
        }
    }
}

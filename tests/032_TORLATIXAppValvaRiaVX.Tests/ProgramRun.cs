using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>
    /// Runs the built program under Mono on the test's X display and answers the message boxes
    /// with the given title by pressing Return (xdotool).
    /// </summary>
    internal static class ProgramRun
    {
        public static string ExePath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TORLATIX.App.ValvaRia.VX.exe");

        /// <summary>
        /// Exit code of the run, or null when it did not end within the timeout (then it is killed).
        /// </summary>
        public static int? Run(string workingFolder, string home, string boxTitle, TimeSpan timeout, params string[] args)
        {
            using (var process = Start(workingFolder, home, args))
            {
                var end = DateTime.UtcNow + timeout;
                while (!process.WaitForExit(1000))
                {
                    if (DateTime.UtcNow > end)
                    {
                        process.Kill();
                        process.WaitForExit();
                        return null;
                    }
                    PressReturnOn(boxTitle);
                }
                return process.ExitCode;
            }
        }

        /// <summary>
        /// Starts the program with its data root below home and its per-user data (the RPC URL file)
        /// in home/data.
        /// </summary>
        public static Process Start(string workingFolder, string home, params string[] args)
        {
            var start = new ProcessStartInfo("mono", "\"" + ExePath + "\" " + string.Join(" ", args))
            {
                WorkingDirectory = workingFolder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(home, "data");
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            var process = Process.Start(start);
            process.OutputDataReceived += (s, e) => { };
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        public static string[] FindWindows(string title)
        {
            var search = Process.Start(new ProcessStartInfo("xdotool", "search --name \"^" + title + "$\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            var windows = search.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            search.WaitForExit();
            return windows;
        }

        private static void PressReturnOn(string title)
        {
            foreach (var window in FindWindows(title))
            {
                var key = Process.Start(new ProcessStartInfo("xdotool", "windowfocus " + window.Trim() + " key Return") { UseShellExecute = false, RedirectStandardError = true });
                key.WaitForExit();
            }
        }

        public static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "vx032-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}

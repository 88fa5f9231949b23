/*
 * Publishes and clears a running server's URL for the current user so that other processes can
 * find it. On Windows the URL is kept in a user-scope environment variable, and elsewhere in a
 * text file. NotifyServerStarted and NotifyServerStopped each run inside a named mutex that they
 * wait for up to five seconds. Each writes the value, reads it back and logs whether the change
 * took effect. Failures to lock, write or release are logged through the optional LogInfo and
 * LogWarning delegates, or the console, rather than thrown. IsServerRunning and ApiUrl read the
 * value without taking the lock.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace CalveFen.Rpc.Common
{
    public static class RpcServerState
    {
        /// <summary>
        /// On Windows this names the user environment variable, and elsewhere it names the state
        /// file.
        /// </summary>
        public const string ENVIRONMENT_VARIABLE_NAME = "ValvaRiaVX_Api_Url";

        /// <summary>
        /// The Global\ prefix puts the mutex in the machine-wide namespace on Windows, so servers
        /// running in different sessions share one lock.
        /// </summary>
        private const string STATE_MUTEX_NAME = @"Global\ValvaRiaVX_Api_Url_State";

        /// <summary>
        /// Bounds the wait for the lock; once it expires, the operation runs anyway without the
        /// lock.
        /// </summary>
        private static readonly TimeSpan STATE_LOCK_TIMEOUT = TimeSpan.FromSeconds(5);

        /// <summary>
        /// When this is null, info messages go to the console.
        /// </summary>
        public static Action<string> LogInfo { get; set; }

        /// <summary>
        /// When this is null, warnings also go to the console.
        /// </summary>
        public static Action<string> LogWarning { get; set; }

        /// <summary>
        /// Returns true for any non-empty published value, which may be stale if a server stopped
        /// without clearing it.
        /// </summary>
        public static bool IsServerRunning(out string apiUrl)
        {
            apiUrl = ApiUrl;
            // Reading Length is safe here because ApiUrl never returns null on either branch.
            return apiUrl.Length > 0;
        }

        /// <summary>
        /// The value is read fresh on every access with no caching, so a value another process has
        /// written since is seen.
        /// </summary>
        public static string ApiUrl => IsWindows
            ? Environment.GetEnvironmentVariable(ENVIRONMENT_VARIABLE_NAME, EnvironmentVariableTarget.User) ?? string.Empty
            : ReadStateFile();

        /// <summary>
        /// User-scope environment variables exist only on Windows; elsewhere the URL is kept in a
        /// per-user state file named after the variable, in the local application data folder.
        /// </summary>
        private static string StateFilePath => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify),
            ENVIRONMENT_VARIABLE_NAME);

        private static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

        /// <summary>
        /// A file deleted between the check and the read counts as no server.
        /// </summary>
        private static string ReadStateFile()
        {
            try
            {
                string path = StateFilePath;
                // Trim removes surrounding whitespace, so a file holding "url\n" reads as "url".
                // Only IOException is caught; other exceptions such as UnauthorizedAccessException
                // reach the caller.
                return File.Exists(path) ? File.ReadAllText(path).Trim() : string.Empty;
            }
            catch (IOException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// A null url clears the published value.
        /// </summary>
        private static void WriteUrl(string url)
        {
            if (IsWindows)
            {
                // Passing a null value to SetEnvironmentVariable deletes the user variable.
                Environment.SetEnvironmentVariable(ENVIRONMENT_VARIABLE_NAME, url, EnvironmentVariableTarget.User);
                return;
            }

            string path = StateFilePath;
            // An empty url is handled the same as null: the file is removed.
            if (string.IsNullOrEmpty(url))
            {
                File.Delete(path);
                return;
            }

            // The folder is created first because the path is built with DoNotVerify and may not
            // exist yet. WriteAllText replaces any earlier URL.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, url);
        }

        /// <summary>
        /// Call this once the server is reachable at url. Because the comparison ignores case, a
        /// published URL that differs only in case is not reported as stale.
        /// </summary>
        public static void NotifyServerStarted(string url)
        {
            WithStateLock("publish", () =>
            {
                string previous = ApiUrl;
                if (previous.Length > 0 && !string.Equals(previous, url, StringComparison.OrdinalIgnoreCase))
                {
                    Warn(
                        $"{ENVIRONMENT_VARIABLE_NAME}: replacing stale URL '{previous}' left by a previous server " +
                        $"that did not shut down cleanly (pid {CurrentProcessId}).");
                }

                Info($"{ENVIRONMENT_VARIABLE_NAME}: publishing '{url}' (pid {CurrentProcessId}).");

                try
                {
                    WriteUrl(url);

                    // Reading the value back confirms the write took effect; a mismatch is only
                    // logged.
                    string actual = ApiUrl;
                    if (string.Equals(actual, url, StringComparison.OrdinalIgnoreCase))
                    {
                        Info($"{ENVIRONMENT_VARIABLE_NAME}: published '{url}'.");
                    }
                    else
                    {
                        Warn(
                            $"{ENVIRONMENT_VARIABLE_NAME}: publish of '{url}' did not take effect; " +
                            $"the variable currently reads '{actual}'.");
                    }
                }
                catch (Exception ex)
                {
                    Warn($"{ENVIRONMENT_VARIABLE_NAME}: failed to publish '{url}': {ex}");
                }
            });
        }

        /// <summary>
        /// With a url, the value is cleared only if the published value matches it, so stopping "a"
        /// while "b" is published keeps "b". With a null or empty url, whatever is published is
        /// cleared.
        /// </summary>
        public static void NotifyServerStopped(string url = null)
        {
            WithStateLock("clear", () =>
            {
                string current = ApiUrl;

                if (!string.IsNullOrEmpty(url) &&
                    !string.Equals(current, url, StringComparison.OrdinalIgnoreCase))
                {
                    Info(
                        $"{ENVIRONMENT_VARIABLE_NAME}: keeping '{current}' on shutdown of '{url}' (pid {CurrentProcessId}); " +
                        "it belongs to another server instance.");
                    return;
                }

                // Only reached when url is null or empty. Stopping "a" with nothing published
                // returns above and logs that it is keeping ''.
                if (current.Length == 0)
                {
                    Info($"{ENVIRONMENT_VARIABLE_NAME}: already empty on shutdown (pid {CurrentProcessId}).");
                    return;
                }

                Info($"{ENVIRONMENT_VARIABLE_NAME}: clearing '{current}' on shutdown (pid {CurrentProcessId}).");

                try
                {
                    WriteUrl(null);

                    string actual = ApiUrl;
                    if (actual.Length == 0)
                    {
                        Info($"{ENVIRONMENT_VARIABLE_NAME}: cleared.");
                    }
                    else
                    {
                        Warn(
                            $"{ENVIRONMENT_VARIABLE_NAME}: clear did not take effect; " +
                            $"the variable still reads '{actual}'.");
                    }
                }
                catch (Exception ex)
                {
                    Warn($"{ENVIRONMENT_VARIABLE_NAME}: failed to clear '{current}': {ex}");
                }
            });
        }

        /// <summary>
        /// Runs action in every case. Failing to create the mutex, or timing out, only logs a
        /// warning. acquired tracks ownership so that ReleaseMutex, which throws for a thread that
        /// does not own the mutex, is called only by the owner.
        /// </summary>
        private static void WithStateLock(string operation, Action action)
        {
            Mutex stateLock = null;
            bool acquired = false;

            try
            {
                try
                {
                    // initiallyOwned is false, so ownership is taken only by the WaitOne below.
                    stateLock = new Mutex(false, STATE_MUTEX_NAME);
                }
                catch (Exception ex)
                {
                    Warn(
                        $"{ENVIRONMENT_VARIABLE_NAME}: no cross-process lock for {operation} " +
                        $"({ex.Message}); proceeding unsynchronised.");
                }

                if (stateLock != null)
                {
                    try
                    {
                        acquired = stateLock.WaitOne(STATE_LOCK_TIMEOUT);
                        if (!acquired)
                        {
                            Warn(
                                $"{ENVIRONMENT_VARIABLE_NAME}: timed out after {STATE_LOCK_TIMEOUT.TotalSeconds:F0} s " +
                                $"waiting for the {operation} lock; proceeding unsynchronised.");
                        }
                    }
                    catch (AbandonedMutexException)
                    {
                        // An abandoned mutex is still owned by this thread, so acquired is set and
                        // the mutex is released in the finally block.
                        acquired = true;
                        Warn(
                            $"{ENVIRONMENT_VARIABLE_NAME}: the {operation} lock was abandoned by a process that " +
                            "did not release it; the published URL may be left over from that process.");
                    }
                }

                // The action runs whatever the lock outcome; exceptions it throws propagate only
                // after the finally block releases the mutex.
                action();
            }
            finally
            {
                if (acquired)
                {
                    try
                    {
                        stateLock.ReleaseMutex();
                    }
                    catch (Exception ex)
                    {
                        Warn($"{ENVIRONMENT_VARIABLE_NAME}: failed to release the {operation} lock: {ex.Message}");
                    }
                }

                // Dispose closes only this handle; the named mutex remains while any other process
                // still holds a handle to it.
                stateLock?.Dispose();
            }
        }

        /// <summary>
        /// Used only in log text; any failure yields -1, so building a message never throws here.
        /// </summary>
        private static int CurrentProcessId
        {
            get
            {
                try
                {
                    using (Process process = Process.GetCurrentProcess())
                    {
                        return process.Id;
                    }
                }
                catch (Exception)
                {
                    return -1;
                }
            }
        }

        private static void Info(string message)
        {
            // Copying the delegate to a local means a concurrent reset to null between the check
            // and the call cannot cause a NullReferenceException.
            Action<string> sink = LogInfo;
            if (sink != null)
            {
                sink(message);
                return;
            }

            Console.WriteLine(message);
        }

        private static void Warn(string message)
        {
            Action<string> sink = LogWarning;
            if (sink != null)
            {
                sink(message);
                return;
            }

            // Warnings without a sink go to standard output, not standard error.
            Console.WriteLine(message);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using CalveFen.Rpc.Common;
using TORLATIX.Core.LOGIC;

namespace CalveFen.Rpc.ClientNet48.Tests
{
    /// <summary>
    /// A private HOME and XDG_DATA_HOME for the client and the server it starts (which inherits them):
    /// the URL state file lives below the one, the client's data root (which it hands to the server,
    /// which puts its shipped Common/ defaults there) below the other. Servers started meanwhile are
    /// killed on Dispose.
    /// </summary>
    public sealed class RpcEnvironment : IDisposable
    {
        public const string ServerProcessName = "CalveFen.Rpc.Server";

        private readonly Dictionary<string, string> _saved = new Dictionary<string, string>();
        private readonly HashSet<int> _serversBefore;
        private readonly string _rootBefore = V9DataStructure.RootFolder;

        public string Home { get; } = Path.Combine(Path.GetTempPath(), "rpc-client-tests-" + Guid.NewGuid().ToString("N"));

        public string DataRoot => Path.Combine(Home, "TORLATIX");

        public string StateFile => Path.Combine(Home, ".local", "share", RpcServerState.ENVIRONMENT_VARIABLE_NAME);

        public RpcEnvironment(IDictionary<string, string> serverSettings = null)
        {
            // The client treats any running server as its own, so one left by another program must end
            // first (it stops by itself 20 s after its last heartbeat).
            DateTime until = DateTime.UtcNow.AddSeconds(45);
            while (Process.GetProcessesByName(ServerProcessName).Length > 0 && DateTime.UtcNow < until)
                Thread.Sleep(250);
            _serversBefore = new HashSet<int>(Process.GetProcessesByName(ServerProcessName).Select(p => p.Id));

            // The client hands its data root to the server it starts.
            V9DataStructure.RootFolder = DataRoot;
            Set("HOME", Home);
            Set("XDG_DATA_HOME", Path.Combine(Home, ".local", "share"));
            foreach (KeyValuePair<string, string> setting in serverSettings ?? new Dictionary<string, string>())
                Set(setting.Key, setting.Value);
        }

        private void Set(string name, string value)
        {
            _saved[name] = Environment.GetEnvironmentVariable(name);
            Environment.SetEnvironmentVariable(name, value);
        }

        public string PublishedUrl => File.Exists(StateFile) ? File.ReadAllText(StateFile).Trim() : "";

        // Only servers with this HOME (other test runs may start servers of their own meanwhile).
        public Process[] StartedServers() =>
            Process.GetProcessesByName(ServerProcessName).Where(p => !_serversBefore.Contains(p.Id) && HasHome(p)).ToArray();

        private bool HasHome(Process process)
        {
            string environ = "/proc/" + process.Id + "/environ";
            try
            {
                return !File.Exists(environ) || File.ReadAllText(environ).Split('\0').Contains("HOME=" + Home);
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        public static bool WaitFor(Func<bool> condition, int seconds)
        {
            DateTime until = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > until)
                    return false;
                Thread.Sleep(250);
            }
            return true;
        }

        public void Dispose()
        {
            foreach (Process server in StartedServers())
            {
                try
                {
                    server.Kill();
                    server.WaitForExit(10000);
                }
                catch (InvalidOperationException)
                {
                    // Already gone.
                }
            }
            foreach (KeyValuePair<string, string> saved in _saved)
                Environment.SetEnvironmentVariable(saved.Key, saved.Value);
            V9DataStructure.RootFolder = _rootBefore;
            try
            {
                Directory.Delete(Home, true);
            }
            catch (IOException)
            {
            }
        }
    }
}

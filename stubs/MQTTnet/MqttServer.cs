// Stand-in for MQTTnet 5 (MQTTnet.Server): the in-process broker runs Debian's mosquitto (package mosquitto) as a child process on the given port.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace MQTTnet.Server
{
    public class MqttServerOptions
    {
        public bool DefaultEndpointEnabled { get; set; }
        public int DefaultEndpointPort { get; set; } = 1883;
    }

    public class MqttServerOptionsBuilder
    {
        private readonly MqttServerOptions _options = new MqttServerOptions();

        public MqttServerOptionsBuilder WithDefaultEndpoint()
        {
            _options.DefaultEndpointEnabled = true;
            return this;
        }

        public MqttServerOptionsBuilder WithDefaultEndpointPort(int value)
        {
            _options.DefaultEndpointPort = value;
            return this;
        }

        public MqttServerOptions Build()
        {
            return _options;
        }
    }

    public class MqttServerFactory
    {
        public MqttServer CreateMqttServer(MqttServerOptions options)
        {
            return new MqttServer(options);
        }
    }

    /// <summary>
    /// The default endpoint listens on all interfaces like MQTTnet's; the environment variable
    /// MOSQUITTO_BIND_ADDRESS (for example 127.0.0.1 in tests) narrows it to one address.
    /// </summary>
    public class MqttServer : IDisposable
    {
        private const int START_TIMEOUT_MS = 10000;

        private readonly MqttServerOptions _options;
        private readonly StringBuilder _output = new StringBuilder();
        private Process _process;
        private string _configFile;

        public MqttServer(MqttServerOptions options)
        {
            _options = options ?? throw new ArgumentNullException(nameof(options));
        }

        /// <summary>
        /// This also turns false as soon as the broker process exits on its own, while MQTTnet's
        /// flag changes only through StartAsync and StopAsync.
        /// </summary>
        public bool IsStarted => _process != null && !_process.HasExited;

        public async Task StartAsync()
        {
            if (IsStarted)
                throw new InvalidOperationException("The MQTT server is already started.");

            string bindAddress = Environment.GetEnvironmentVariable("MOSQUITTO_BIND_ADDRESS");
            int port = _options.DefaultEndpointPort;
            _configFile = Path.Combine(Path.GetTempPath(), "mqttnet-mosquitto-" + Guid.NewGuid().ToString("N") + ".conf");
            var config = new StringBuilder();
            if (_options.DefaultEndpointEnabled)
                config.AppendLine("listener " + port + (string.IsNullOrEmpty(bindAddress) ? string.Empty : " " + bindAddress));
            config.AppendLine("allow_anonymous true");
            config.AppendLine("persistence false");
            config.AppendLine("log_dest stderr");
            File.WriteAllText(_configFile, config.ToString());

            var startInfo = new ProcessStartInfo(File.Exists("/usr/sbin/mosquitto") ? "/usr/sbin/mosquitto" : "mosquitto", "-c \"" + _configFile + "\"")
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
                CreateNoWindow = true
            };
            lock (_output)
                _output.Clear();
            var process = new Process { StartInfo = startInfo };
            process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (_output) _output.AppendLine(e.Data); };
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (_output) _output.AppendLine(e.Data); };
            try
            {
                process.Start();
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("The MQTT broker (Debian package mosquitto) could not be started: " + ex.Message, ex);
            }
            process.BeginErrorReadLine();
            process.BeginOutputReadLine();
            _process = process;

            if (!_options.DefaultEndpointEnabled)
                return;

            // Started means the port accepts connections, as with MQTTnet's own listener.
            IPAddress probe = string.IsNullOrEmpty(bindAddress) ? IPAddress.Loopback : IPAddress.Parse(bindAddress);
            var watch = Stopwatch.StartNew();
            while (true)
            {
                if (process.HasExited)
                {
                    string output;
                    lock (_output)
                        output = _output.ToString().Trim();
                    _process = null;
                    throw new InvalidOperationException("The MQTT broker stopped while starting on port " + port + ": " + output);
                }
                if (await CanConnectAsync(probe, port).ConfigureAwait(false))
                    return;
                if (watch.ElapsedMilliseconds > START_TIMEOUT_MS)
                {
                    Stop();
                    throw new TimeoutException("The MQTT broker did not listen on port " + port + " within " + START_TIMEOUT_MS + " ms.");
                }
                await Task.Delay(50).ConfigureAwait(false);
            }
        }

        public Task StopAsync()
        {
            // This kills the broker process instead of closing client connections in process as
            // MQTTnet's server does, so connected clients just see their socket drop.
            return Task.Run(() => Stop());
        }

        public void Dispose()
        {
            Stop();
        }

        private static async Task<bool> CanConnectAsync(IPAddress address, int port)
        {
            using (var client = new TcpClient(address.AddressFamily))
            {
                try
                {
                    await client.ConnectAsync(address, port).ConfigureAwait(false);
                    return true;
                }
                catch (SocketException)
                {
                    return false;
                }
            }
        }

        private void Stop()
        {
            Process process = _process;
            _process = null;
            if (process != null)
            {
                try
                {
                    if (!process.HasExited)
                    {
                        process.Kill();
                        process.WaitForExit(5000);
                    }
                }
                catch (InvalidOperationException)
                {
                    // It ended on its own meanwhile.
                }
                process.Dispose();
            }
            if (_configFile != null && File.Exists(_configFile))
                File.Delete(_configFile);
            _configFile = null;
        }
    }
}

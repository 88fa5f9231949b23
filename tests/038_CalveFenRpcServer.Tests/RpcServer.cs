/*
 * Starts the built RPC server as a child dotnet process with temporary home and data folders. It
 * waits until the server writes its URL into a state file under that data folder, then opens a
 * gRPC channel to the URL. The second class starts mosquitto on a free loopback port and waits
 * until the broker accepts a TCP connection. On Dispose, both classes stop their process, wait for
 * it to exit and delete their temporary folder. FreePort is shared by both.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using CalveFen.Api.FeatureInterfaces;
using CalveFen.Rpc.Common;
using Grpc.Net.Client;
using ProtoBuf.Grpc.Client;

namespace CalveFen.Rpc.Server.Tests;

/// <summary>
/// The built server started as its own process (dotnet CalveFen.Rpc.Server.dll) with a private
/// XDG_DATA_HOME (where it publishes its URL), HOME and data root, plus a code-first
/// client channel to the URL it published.
/// </summary>
public sealed class RpcServer : IDisposable
{
    /// <summary>
    /// The server path comes from assembly metadata keyed "ServerDll" on the test assembly. Single
    /// throws during type initialization if that entry is missing or duplicated.
    /// </summary>
    private static readonly string ServerDll = typeof(RpcServer).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>()
        .Single(a => a.Key == "ServerDll").Value!;

    /// <summary>
    /// Runs before the type is first used, so the contract mapping is in place before any channel
    /// or service proxy is created.
    /// </summary>
    static RpcServer()
    {
        // Client and server number the data contracts from the same sources.
        ProtobufNetConfig.ConfigureDataContractTypes(ProtobufConfig.GetDataContractTypePropertyMappings());
    }

    private readonly Process _process;
    private readonly StringBuilder _output = new();

    /// <summary>
    /// Created by the field initializer, before the constructor body runs, so Documents and
    /// StateFile already point into an existing folder.
    /// </summary>
    public string Home { get; } = Directory.CreateTempSubdirectory("rpcserver-").FullName;

    /// <summary>
    /// The server's data root (handed over as --DataRoot), where it puts the default Common/ files
    /// shipped in its program folder.
    /// </summary>
    public string Documents => Path.Combine(Home, "Documents", "TORLATIX");

    /// <summary>
    /// Sits under the same data folder that is passed as XDG_DATA_HOME, in a file named by the
    /// server's environment-variable constant.
    /// </summary>
    public string StateFile => Path.Combine(Home, "data", RpcServerState.ENVIRONMENT_VARIABLE_NAME);

    public string Url { get; }

    public GrpcChannel Channel { get; }

    public Process Process => _process;

    /// <summary>
    /// The lock matches the one in the output and error handlers, which run on other threads.
    /// </summary>
    public string Output { get { lock (_output) return _output.ToString(); } }

    public RpcServer(IDictionary<string, string> settings)
    {
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
        start.ArgumentList.Add(ServerDll);
        start.ArgumentList.Add("--DataRoot=" + Documents);
        start.Environment["XDG_DATA_HOME"] = Path.Combine(Home, "data");
        start.Environment["HOME"] = Home;
        // Caller settings are applied after the defaults, so they can override HOME or
        // XDG_DATA_HOME.
        foreach (var (key, value) in settings)
            start.Environment[key] = value;
        _process = Process.Start(start)!;
        // The handlers are attached before the BeginXxxReadLine calls, so no line is missed. When
        // a stream ends, a null Data value adds an empty line.
        _process.OutputDataReceived += (_, e) => { lock (_output) _output.AppendLine(e.Data); };
        _process.ErrorDataReceived += (_, e) => { lock (_output) _output.AppendLine(e.Data); };
        _process.BeginOutputReadLine();
        _process.BeginErrorReadLine();

        // Polls every 100 ms for up to 60 s until the file exists and is not blank. Checking for a
        // blank file keeps a half-written file from being read. If the process exits or time runs
        // out, the constructor throws with the captured output.
        var until = DateTime.UtcNow.AddSeconds(60);
        while (!File.Exists(StateFile) || File.ReadAllText(StateFile).Trim().Length == 0)
        {
            if (_process.HasExited || DateTime.UtcNow > until)
                throw new InvalidOperationException("The server published no URL:\n" + Output);
            Thread.Sleep(100);
        }
        Url = File.ReadAllText(StateFile).Trim();
        Channel = GrpcChannel.ForAddress(Url);
    }

    /// <summary>
    /// Each call builds a new client proxy over the one shared channel.
    /// </summary>
    public T Service<T>() where T : class => Channel.CreateGrpcService<T>();

    public static int FreePort()
    {
        // Port 0 makes the OS pick an unused port. The listener is stopped so that port can be
        // handed to another process.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public void Dispose()
    {
        Channel?.Dispose();
        if (!_process.HasExited)
            _process.Kill(true);
        _process.WaitForExit();
        _process.Dispose();
        // The folder is deleted only after the process has exited.
        Directory.Delete(Home, true);
    }
}

/// <summary>
/// Debian's mosquitto on a free loopback port.
/// </summary>
public sealed class MqttBroker : IDisposable
{
    private readonly Process _process;
    private readonly string _folder = Directory.CreateTempSubdirectory("mosquitto-").FullName;

    public int Port { get; } = RpcServer.FreePort();

    public MqttBroker()
    {
        string config = Path.Combine(_folder, "mosquitto.conf");
        File.WriteAllText(config, $"listener {Port} 127.0.0.1\nallow_anonymous true\n");
        // Uses the absolute path when that file exists and otherwise relies on a PATH lookup.
        _process = Process.Start(new ProcessStartInfo(File.Exists("/usr/sbin/mosquitto") ? "/usr/sbin/mosquitto" : "mosquitto", ["-c", config])
        {
            RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false
        })!;
        var until = DateTime.UtcNow.AddSeconds(10);
        // Returns on the first successful connect. A SocketException is retried every 100 ms while
        // the 10-second window is open and mosquitto is still running. Otherwise the filter is
        // false and the exception leaves the constructor.
        while (true)
        {
            try
            {
                using var probe = new TcpClient();
                probe.Connect(IPAddress.Loopback, Port);
                return;
            }
            catch (SocketException) when (DateTime.UtcNow < until && !_process.HasExited)
            {
                Thread.Sleep(100);
            }
        }
    }

    public void Dispose()
    {
        if (!_process.HasExited)
            _process.Kill();
        _process.WaitForExit();
        _process.Dispose();
        Directory.Delete(_folder, true);
    }
}

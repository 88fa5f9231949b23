using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using ProtoBuf.Grpc.Server;

using CalveFen.Api.FeatureInterfaces;
using CalveFen.Api.Common;
using CalveFen.Rpc.Common;
using TORLATIX.Core.LOGIC;

namespace CalveFen.Rpc.Server;

public class Program
{
    /// <summary>
    /// Category of the logger, and also the fallback process name when looking for other server
    /// instances.
    /// </summary>
    private const string LOG_CATEGORY = "CalveFen.Rpc.Server";

    private static readonly Stopwatch _uptime = Stopwatch.StartNew();
    /// <summary>
    /// Stays 0 until the first shutdown report, then ReportShutdown switches it to 1 atomically.
    /// </summary>
    private static int _shutdownReported;

    // Output must never break/hang when no logger factory exists yet (e.g.
    // very early startup failure), so default to a no-op logger.
    private static ILogger _logger = NullLogger.Instance;

    public static void Main(string[] args)
    {
    // Runs before the host is built, so the contract type mappings are set before any service is
    // registered.
    CalveFen.Rpc.Common.ProtobufNetConfig.ConfigureDataContractTypes(CalveFen.Api.FeatureInterfaces.ProtobufConfig.GetDataContractTypePropertyMappings());
    var builder = WebApplication.CreateBuilder(args);
    // The data root of the program that started this server (--DataRoot=...), so both keep their data
    // under one root; then the shipped Common/ defaults go there.
    if (builder.Configuration[V9DataStructure.RootFolderSetting] is { Length: > 0 } dataRoot)
        V9DataStructure.RootFolder = dataRoot;
    // Runs after the data root may have changed, so the defaults land under the chosen root.
    CopyCommonDefaults();
    builder.Logging.AddProvider(new WCv2ApiLoggerProvider());
    builder.WebHost.ConfigureKestrel(options =>
    {
        // Port 0 lets the OS pick a free port; the real URL is read back from the server after
        // Start.
        options.Listen(IPAddress.Loopback, 0, listenOptions =>
        {
            listenOptions.Protocols = HttpProtocols.Http2;
        });
    });

    builder.Services.AddCodeFirstGrpc(config =>
    {
        config.ResponseCompressionLevel = System.IO.Compression.CompressionLevel.Optimal;
    });
    builder.Services.AddAuthorization();
    builder.Services.AddValvaRiaServices();

    var app = builder.Build();

    // Replaces the no-op logger; the diagnostics registered below read the static field when they
    // fire, so they use this logger.
    _logger = app.Services.GetRequiredService<ILoggerFactory>().CreateLogger(LOG_CATEGORY);

    RoutePublishedUrlDiagnostics();
    RegisterProcessDiagnostics();
    RegisterLifetimeDiagnostics(app);
    LogStartupContext(args);

    app.MapValvaRiaServices();

    app.MapGet("/", () => "Communication with gRPC endpoints must be made through a gRPC client. To learn how to create a client, visit: https://go.microsoft.com/fwlink/?linkid=2086909");

    // Start returns once the server is listening, so the bound address can be read and published
    // before WaitForShutdown blocks.
    app.Start();
    LogListeningAddresses(app);

    // Grab the dynamically assigned port from Kestrel
    var assignedUrl = GetAssignedUrl(app);
    if (assignedUrl == null)
    {
        // Start() reported success but bound no loopback address. Without an address
        // we must not publish.
        _logger.LogCritical(
            "RPC Server found no loopback address to listen on; aborting startup without publishing a URL.");
        // Stops the host that has already started and sets exit code 1 so the caller sees the
        // failure.
        app.StopAsync().GetAwaiter().GetResult();
        Environment.ExitCode = 1;
        return;
    }

    _logger.LogInformation(
        "RPC Server listening on {AssignedUrl} after {ElapsedMs} ms (pid {ProcessId}).",
        assignedUrl, _uptime.ElapsedMilliseconds, Environment.ProcessId);

    RpcServerState.NotifyServerStarted(assignedUrl);

    // Blocks until the host stops, for example when the heartbeat timeout calls StopApplication.
    app.WaitForShutdown();

    // This reason is reported only if no signal or exit handler reported first.
    ReportShutdown("host shutdown completed");
    RpcServerState.NotifyServerStopped(assignedUrl);

    _logger.LogInformation(
        "RPC Server exiting after {UptimeSeconds:F1} s (pid {ProcessId}).",
        _uptime.Elapsed.TotalSeconds, Environment.ProcessId);
    }

    /// <summary>
    /// Copies the files shipped in the program's Common/ folder (standards, project list) into the data
    /// root's Common/ folder, each one only where it is missing, so the user's own are kept.
    /// </summary>
    private static void CopyCommonDefaults() =>
        V9DataStructure.CopyMissingFiles(Path.Combine(AppContext.BaseDirectory, "Common"), Path.Combine(V9DataStructure.RootFolder, "Common"));

    /// <summary>
    /// Routes the RPC library's diagnostics into this executable's log.
    /// </summary>
    private static void RoutePublishedUrlDiagnostics()
    {
        // The lambdas read _logger when they are called, so they always use the current logger,
        // not the one in place when they were assigned.
        RpcServerState.LogInfo = message => _logger.LogInformation("{Message}", message);
        RpcServerState.LogWarning = message => _logger.LogWarning("{Message}", message);
    }

    /// <summary>
    /// Makes the server's own death visible.
    /// </summary>
    private static void RegisterProcessDiagnostics()
    {
        AppDomain.CurrentDomain.UnhandledException += (_, e) =>
            _logger.LogCritical(
                e.ExceptionObject as Exception,
                "RPC Server terminating on an unhandled exception (terminating: {IsTerminating}).",
                e.IsTerminating);

        // ProcessExit, Ctrl+C and POSIX signals can all fire for one exit; ReportShutdown keeps
        // only the first.
        AppDomain.CurrentDomain.ProcessExit += (_, _) => ReportShutdown("process exit");

        Console.CancelKeyPress += (_, e) => ReportShutdown($"console signal {e.SpecialKey}");
        foreach (var signal in new[] { PosixSignal.SIGTERM, PosixSignal.SIGINT, PosixSignal.SIGHUP })
        {
            // Registering a signal the current platform does not support throws; that is logged at
            // debug level and the signal is skipped.
            try
            {
                PosixSignalRegistration.Create(signal, context => ReportShutdown($"signal {context.Signal}"));
            }
            catch (Exception ex)
            {
                _logger.LogDebug(ex, "Could not observe {Signal} on this platform.", signal);
            }
        }
    }

    private static void RegisterLifetimeDiagnostics(WebApplication app)
    {
        var lifetime = app.Services.GetRequiredService<IHostApplicationLifetime>();

        lifetime.ApplicationStarted.Register(() =>
            _logger.LogInformation("RPC Server started (pid {ProcessId}).", Environment.ProcessId));

        lifetime.ApplicationStopping.Register(() =>
            _logger.LogInformation(
                "RPC Server stopping after {UptimeSeconds:F1} s; published URL is about to be cleared.",
                _uptime.Elapsed.TotalSeconds));

        lifetime.ApplicationStopped.Register(() =>
            _logger.LogInformation(
                "RPC Server stopped after {UptimeSeconds:F1} s.",
                _uptime.Elapsed.TotalSeconds));
    }

    private static void LogStartupContext(string[] args)
    {
        // Assembly version + path show which build the caller actually started.
        var assembly = Assembly.GetExecutingAssembly();
        // Falls back from the informational version to the assembly version, then to "unknown".
        var version = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion
            ?? assembly.GetName().Version?.ToString()
            ?? "unknown";

        _logger.LogInformation(
            "RPC Server starting: version {Version}, pid {ProcessId}, runtime {Runtime}, path '{Path}', args '{Args}', user '{User}' on '{Machine}'.",
            version,
            Environment.ProcessId,
            RuntimeInformation.FrameworkDescription,
            Environment.ProcessPath ?? "unknown",
            string.Join(' ', args),
            Environment.UserName,
            Environment.MachineName);

        // A URL already present at startup was left by another process; the check below separates
        // a server that is still running from one that exited without clearing the URL.
        var inherited = RpcServerState.ApiUrl;
        if (string.IsNullOrEmpty(inherited))
        {
            _logger.LogInformation("{VariableName} is not set at startup; no earlier server left a URL behind.", "ValvaRiaVX_Api_Url");
            return;
        }

        var otherRunning = OtherRunningServerIds();
        if (otherRunning.Length == 0)
        {
            _logger.LogWarning(
                "{VariableName} already reads '{InheritedUrl}' at startup but no other RPC Server process is running: the previous instance did not clear it. This is the WVX-12441 stale-URL state.",
                "ValvaRiaVX_Api_Url", inherited);
        }
        else
        {
            _logger.LogInformation(
                "{VariableName} already reads '{InheritedUrl}' at startup, published by running RPC Server process(es) {ProcessIds}.",
                "ValvaRiaVX_Api_Url", inherited, string.Join(", ", otherRunning));
        }
    }

    private static void LogListeningAddresses(WebApplication app)
    {
        var addresses = app.Services.GetRequiredService<Microsoft.AspNetCore.Hosting.Server.IServer>()
            .Features.Get<Microsoft.AspNetCore.Hosting.Server.Features.IServerAddressesFeature>()?.Addresses;

        // Logs "none" when the addresses feature is missing or lists no address.
        _logger.LogInformation(
            "Kestrel bound {AddressCount} address(es): {Addresses}.",
            addresses?.Count ?? 0,
            addresses is null || addresses.Count == 0 ? "none" : string.Join(", ", addresses));
    }

    private static void ReportShutdown(string reason)
    {
        // Several shutdown paths can fire on the same exit; only the first is reported.
        if (Interlocked.Exchange(ref _shutdownReported, 1) != 0)
        {
            return;
        }

        // Only the call whose Exchange found 0, which is the first call, gets this far.
        _logger.LogInformation(
            "RPC Server shutdown triggered by {Reason} after {UptimeSeconds:F1} s (pid {ProcessId}).",
            reason, _uptime.Elapsed.TotalSeconds, Environment.ProcessId);
    }

    /// <summary>
    /// Best-effort list of RPC Server processes other than this one. Enumeration
    /// can race process exit, so any unreadable process is skipped rather than
    /// failed on.
    /// </summary>
    private static int[] OtherRunningServerIds()
    {
        try
        {
            var currentId = Environment.ProcessId;
            // Prefer the running executable's own name, minus any extension.
            var processName = Path.GetFileNameWithoutExtension(Environment.ProcessPath) ?? LOG_CATEGORY;

            // Matching is by process name, so any process running an executable with the same name
            // counts as a server.
            return Process.GetProcessesByName(processName)
                .Select(process =>
                {
                    // Each Process object is disposed as soon as its id has been read.
                    using (process)
                    {
                        return process.Id;
                    }
                })
                .Where(id => id != currentId)
                .ToArray();
        }
        catch (Exception ex)
        {
            // Any failure gives an empty list, which LogStartupContext reports as no other server
            // running.
            _logger.LogDebug(ex, "Could not enumerate other RPC Server processes.");
            return Array.Empty<int>();
        }
    }

    private static string? GetAssignedUrl(WebApplication app)
    {
        var server = app.Services.GetRequiredService<Microsoft.AspNetCore.Hosting.Server.IServer>();
        var addressesFeature = server?.Features.Get<Microsoft.AspNetCore.Hosting.Server.Features.IServerAddressesFeature>();

        // Look for the 127.0.0.1 assigned port
        var assignedAddress = addressesFeature?.Addresses.FirstOrDefault(a => a.Contains("://127.0.0.1"));

        if (!string.IsNullOrEmpty(assignedAddress))
        {
            return assignedAddress;
        }

        return null;
    }
}

/*
 * Keeps one gRPC connection from this client to a separately run RPC server process, launching
 * that process when needed and handing out cached typed service clients over the shared channel.
 * GetServiceClient calls TryStart, which under _connectionLock finds the server's published URL or
 * launches the executable and polls for one, opens a channel, proves it with a heartbeat, and then
 * starts a background heartbeat thread. That thread waits five seconds between heartbeats; after
 * three consecutive failures it drops the channel and cached clients, clears _isStarted and
 * reconnects through the same path. When both locks are held, _connectionLock is always taken
 * before _syncRoot, and Dispose tears everything down so later calls throw
 * ObjectDisposedException.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using CalveFen.Api.FeatureInterfaces;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.FeatureInterfaces.Video;
using CalveFen.Rpc.Common;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using ProtoBuf.Grpc.Client;
using TORLATIX.Core.LOGIC;

namespace CalveFen.Rpc.ClientNet48
{
    /// <summary>
    /// One instance owns one channel, one heartbeat thread and one client id, which it sends with
    /// every heartbeat.
    /// </summary>
    public class ValvaRiaRpcClient : IRpcClient, IDisposable
    {
        /// <summary>
        /// Used for the executable search, with or without the extension depending on platform, and
        /// without the extension as the process name that IsRpcServerProcessRunning looks for.
        /// </summary>
        private const string RPC_SERVER_EXE_NAME = "CalveFen.Rpc.Server.exe";
        public const string RPC_INSTALLATION_CORRUPT_MESSAGE = "RPC Server installation is corrupted. Please contact support.";
        private const string RPC_SERVER_NOT_STARTED_MESSAGE = "RPC Server is not running and could not be started.";
        /// <summary>
        /// Each heartbeat cycle waits up to HEARTBEAT_TIMEOUT for the reply and then up to this
        /// interval on the wake event, so Dispose joins the thread for their sum, 8 seconds.
        /// </summary>
        private static readonly TimeSpan HEARTBEAT_INTERVAL = TimeSpan.FromSeconds(5);
        private static readonly TimeSpan HEARTBEAT_TIMEOUT = TimeSpan.FromSeconds(3);
        private static readonly TimeSpan CHANNEL_SHUTDOWN_TIMEOUT = TimeSpan.FromSeconds(2);
        /// <summary>
        /// Bounds WaitForServerUrl, which polls every 250 ms, so a start waits through roughly 80
        /// polls before giving up.
        /// </summary>
        private static readonly TimeSpan SERVER_START_TIMEOUT = TimeSpan.FromSeconds(20);
        /// <summary>
        /// A failure count below this only logs a warning; the third failure in a row triggers
        /// recovery, and any successful heartbeat resets the count to zero.
        /// </summary>
        private const int MAX_CONSECUTIVE_HEARTBEAT_FAILURES = 3;

        /// <summary>
        /// Created lazily and replaced once the current instance is disposed, so code holding an
        /// older reference keeps a disposed object while Instance returns a new one.
        /// </summary>
        private static ValvaRiaRpcClient _instance = null;
        public static ValvaRiaRpcClient Instance
        {
            get
            {
                if (_instance == null || _instance._disposed)
                {
                    _instance = new ValvaRiaRpcClient();
                }

                return _instance;
            }
        }

        private bool _isStarted;
        private Channel _channel;
        private bool _disposed;
        private IHeartbeatService _heartbeatService;
        private Thread _heartbeatThread;
        /// <summary>
        /// Set by Dispose to wake the heartbeat thread early; it is null after a Dispose whose join
        /// succeeded, and StartHeartbeatThreadNoLock recreates it.
        /// </summary>
        private AutoResetEvent _heartbeatThreadSignal = new AutoResetEvent(false);
        private volatile bool _heartbeatThreadRunning;
        private readonly object _syncRoot = new object();
        private readonly object _connectionLock = new object();
        /// <summary>
        /// Fixed for the lifetime of the instance, formatted as 32 hex digits without dashes, and
        /// carried by every heartbeat this instance sends.
        /// </summary>
        private readonly string _clientId = Guid.NewGuid().ToString("N");
        /// <summary>
        /// Holds at most one client per requested interface, all created on the current channel; it
        /// is cleared whenever the channel is replaced or the connection is declared lost, so new
        /// clients bind to the new channel.
        /// </summary>
        private readonly List<object> _serviceClients = new List<object>();
        private readonly ILogger<ValvaRiaRpcClient> _logger;
        private int _heartbeatFailureCount;
        /// <summary>
        /// Static, so sinks set through UseDiagnosticsSink apply to every instance, including ones
        /// that Instance creates later.
        /// </summary>
        private static Action<string> _diagnosticsInfo;
        private static Action<string> _diagnosticsWarning;

        public ValvaRiaRpcClient(ILogger<ValvaRiaRpcClient> logger = null)
        {
            _logger = logger ?? NullLogger<ValvaRiaRpcClient>.Instance;
        }

        /// <summary>
        /// Passing null for either delegate stops that kind of forwarding; the same delegates are
        /// also handed to RpcServerState.
        /// </summary>
        public static void UseDiagnosticsSink(Action<string> info, Action<string> warning)
        {
            _diagnosticsInfo = info;
            _diagnosticsWarning = warning;
            RpcServerState.LogInfo = info;
            RpcServerState.LogWarning = warning;
        }

        /// <summary>
        /// Writes to the injected logger and to the optional static sink, whereas the direct
        /// _logger calls elsewhere reach only the logger.
        /// </summary>
        private void TraceInfo(string message)
        {
            _logger.LogInformation("{Message}", message);
            _diagnosticsInfo?.Invoke(message);
        }

        private void TraceWarning(string message)
        {
            _logger.LogWarning("{Message}", message);
            _diagnosticsWarning?.Invoke(message);
        }

        public static string PublishedServerUrl
        {
            get { return RpcServerState.ApiUrl; }
        }

        /// <summary>
        /// Blank input is ignored; otherwise RpcServerState is told that the server at this URL has
        /// stopped.
        /// </summary>
        public static void ClearPublishedServerUrl(string apiUrl)
        {
            if (string.IsNullOrWhiteSpace(apiUrl))
            {
                return;
            }

            RpcServerState.NotifyServerStopped(apiUrl);
        }

        public IApiDatabaseService GetDatabaseService()
        {
            return GetServiceClient<IApiDatabaseService>();
        }

        public IApiDataService GetDataService()
        {
            return GetServiceClient<IApiDataService>();
        }

        public IApiProjectService GetProjectService()
        {
            return GetServiceClient<IApiProjectService>();
        }

        public IApiVideoGrabberService GetVideoGrabberService()
        {
            return GetServiceClient<IApiVideoGrabberService>();
        }

        public IApiDeviceService GetDeviceService()
        {
            return GetServiceClient<IApiDeviceService>();
        }

        /// <summary>
        /// Starts or reuses the connection first, then under _syncRoot returns the cached client or
        /// creates one on the current channel. The second disposed and null-channel check covers a
        /// Dispose or a lost connection that happens between TryStart and taking the lock.
        /// </summary>
        public T GetServiceClient<T>() where T : class
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(ValvaRiaRpcClient));
            }

            // The start error is rethrown as is, for example an InvalidOperationException carrying
            // RPC_INSTALLATION_CORRUPT_MESSAGE when the executable cannot be found.
            if (!TryStart(out Exception startException))
            {
                throw startException;
            }

            lock (_syncRoot)
            {
                if (_disposed)
                {
                    throw new ObjectDisposedException(nameof(ValvaRiaRpcClient));
                }

                if (_channel == null)
                {
                    throw new InvalidOperationException("RPC connection is not available.");
                }

                // OfType matches by assignability, so the first cached client that implements T is
                // returned.
                T client = _serviceClients.OfType<T>().FirstOrDefault();
                if (client == null)
                {
                    try
                    {
                        client = _channel.CreateGrpcService<T>();
                        _serviceClients.Add(client);
                    }
                    catch (Exception ex)
                    {
                        throw new InvalidOperationException("Failed to create gRPC service client for " + typeof(T).Name, ex);
                    }
                }

                return client;
            }
        }

        /// <summary>
        /// Returns false instead of throwing; every failure, including ObjectDisposedException or a
        /// start failure, is wrapped once more in an InvalidOperationException that keeps the
        /// original as InnerException.
        /// </summary>
        public bool TryGetServiceClient<T>(out T client, out Exception exception) where T : class
        {
            client = null;
            exception = null;

            try
            {
                client = GetServiceClient<T>();
                return true;
            }
            catch (Exception ex)
            {
                exception = new InvalidOperationException("Failed to create gRPC service client for " + typeof(T).Name, ex);
                _logger.LogError(ex, "Failed to create gRPC service client for {ServiceType}.", typeof(T).Name);
                return false;
            }
        }

        /// <summary>
        /// Can turn false without Dispose when the heartbeat thread or an unhandled heartbeat error
        /// marks the connection as lost.
        /// </summary>
        public bool IsStarted => _isStarted && !_disposed;

        /// <summary>
        /// Uses a double check: a quick look under _syncRoot returns at once when the client is
        /// already started, and otherwise _connectionLock serializes the slow launch and connect,
        /// so concurrent callers and heartbeat recovery don't start servers or channels twice.
        /// State is checked again after each lock is acquired.
        /// </summary>
        public bool TryStart(out Exception exception)
        {
            exception = null;

            lock (_syncRoot)
            {
                if (_disposed)
                {
                    exception = new ObjectDisposedException(nameof(ValvaRiaRpcClient));
                    return false;
                }

                if (_isStarted)
                {
                    return true;
                }
            }

            lock (_connectionLock)
            {
                lock (_syncRoot)
                {
                    if (_disposed)
                    {
                        exception = new ObjectDisposedException(nameof(ValvaRiaRpcClient));
                        return false;
                    }

                    if (_isStarted)
                    {
                        return true;
                    }
                }

                // Runs without _syncRoot held because it may sleep up to 20 s while polling and
                // blocks on heartbeats; it takes _syncRoot only briefly itself.
                if (!TryEnsureServerRunningAndConnect(out exception))
                {
                    return false;
                }

                lock (_syncRoot)
                {
                    if (_disposed)
                    {
                        exception = new ObjectDisposedException(nameof(ValvaRiaRpcClient));
                        return false;
                    }

                    // The thread starts only after a successful connect, and an already running
                    // thread is reused.
                    StartHeartbeatThreadNoLock();
                }

                return true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Captures and clears all shared state under _syncRoot, then does the blocking work of
        /// joining the thread, disposing clients and shutting the channel outside the lock, because
        /// the heartbeat thread needs _syncRoot to notice that it must stop.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                List<IDisposable> serviceClients;
                Channel channel;
                Thread heartbeatThread;
                AutoResetEvent heartbeatSignal;

                lock (_syncRoot)
                {
                    if (_disposed)
                    {
                        return;
                    }

                    heartbeatThread = StopHeartbeatThreadNoLock();
                    heartbeatSignal = _heartbeatThreadSignal;
                    // Only cached clients that implement IDisposable are disposed, but the cache
                    // is cleared either way.
                    serviceClients = _serviceClients.OfType<IDisposable>().ToList();
                    _serviceClients.Clear();
                    channel = _channel;
                    _channel = null;
                    _heartbeatService = null;
                    _isStarted = false;
                    _disposed = true;
                }

                // Wakes the thread from its interval wait; it then sees the cleared running flag
                // and leaves its loop.
                heartbeatSignal?.Set();
                // The event is disposed only when the thread has finished, because a thread still
                // running would wait on it again.
                bool heartbeatStopped = heartbeatThread == null || heartbeatThread.Join(HEARTBEAT_TIMEOUT + HEARTBEAT_INTERVAL);
                if (heartbeatStopped)
                {
                    heartbeatSignal?.Dispose();
                    _heartbeatThreadSignal = null;
                }

                foreach (IDisposable serviceClient in serviceClients)
                {
                    serviceClient.Dispose();
                }

                ShutdownChannelInstance(channel);
            }
            else
            {
                _disposed = true;
            }
        }

        /// <summary>
        /// Configures protobuf-net type mappings before any channel is used, then obtains a URL,
        /// launching the server if needed. If the first connect fails, it makes sure a server
        /// process exists, waits for a URL that differs from the failed one, and connects once
        /// more. Success sets _isStarted and resets the failure count.
        /// </summary>
        private bool TryEnsureServerRunningAndConnect(out Exception exception)
        {
            exception = null;
            ProtobufNetConfig.ConfigureDataContractTypes(ProtobufConfig.GetDataContractTypePropertyMappings());

            if (!TryGetServerUrlOrStartProcess(out string apiUrl, out exception))
            {
                return false;
            }

            if (!TryConnectToServer(apiUrl, out exception))
            {
                // Returns true without launching when a server process already exists, so an
                // unresponsive server isn't joined by a second instance here.
                if (!TryStartServerProcess(out _))
                {
                    exception = new InvalidOperationException(RPC_SERVER_NOT_STARTED_MESSAGE);
                    return false;
                }

                string failedUrl = apiUrl;
                TraceWarning($"Connection to RPC Server at '{failedUrl}' failed; waiting for a newly published URL.");

                if (!WaitForServerUrl(failedUrl, out apiUrl))
                {
                    // Falls back to whatever URL is currently reported, which can be the same URL
                    // that just failed.
                    if (!RpcServerState.IsServerRunning(out apiUrl) || string.IsNullOrWhiteSpace(apiUrl))
                    {
                        exception = new InvalidOperationException("RPC Server did not publish an API URL after restart.");
                        return false;
                    }

                    TraceWarning($"No new URL was published; retrying the previously failed URL '{apiUrl}' once.");
                }

                if (!TryConnectToServer(apiUrl, out exception))
                {
                    return false;
                }
            }

            lock (_syncRoot)
            {
                if (_disposed)
                {
                    exception = new ObjectDisposedException(nameof(ValvaRiaRpcClient));
                    return false;
                }

                _isStarted = true;
                _heartbeatFailureCount = 0;
            }

            return true;
        }

        /// <summary>
        /// A published URL is used only while a process with the server's name exists; otherwise it
        /// is remembered as stale, so WaitForServerUrl skips it until the new process publishes a
        /// different one.
        /// </summary>
        private bool TryGetServerUrlOrStartProcess(out string apiUrl, out Exception exception)
        {
            exception = null;
            string staleUrl = null;

            if (RpcServerState.IsServerRunning(out apiUrl) && !string.IsNullOrWhiteSpace(apiUrl))
            {
                if (IsRpcServerProcessRunning())
                {
                    TraceInfo($"Using published RPC Server URL '{apiUrl}'; an RPC Server process is running.");
                    return true;
                }

                TraceWarning($"Ignoring stale RPC Server URL '{apiUrl}' because no RPC Server process is running.");
                staleUrl = apiUrl;
            }

            if (!TryStartServerProcess(out bool exeFound))
            {
                exception = exeFound
                    ? new InvalidOperationException(RPC_SERVER_NOT_STARTED_MESSAGE)
                    : new InvalidOperationException(RPC_INSTALLATION_CORRUPT_MESSAGE);
                return false;
            }

            if (!WaitForServerUrl(staleUrl, out apiUrl))
            {
                exception = new InvalidOperationException("RPC Server did not publish an API URL after startup.");
                return false;
            }

            TraceInfo($"RPC Server published URL '{apiUrl}' after startup.");
            return true;
        }

        /// <summary>
        /// Turns the URL into the host:port target that a Grpc.Core channel takes, so a URL with
        /// host h and port p becomes "h:p". The previous channel is shut down first, and the new
        /// one is kept only after a heartbeat over it succeeds; on failure, or after Dispose, the
        /// new channel is shut down and nothing is stored.
        /// </summary>
        private bool TryConnectToServer(string apiUrl, out Exception exception)
        {
            exception = null;

            if (string.IsNullOrWhiteSpace(apiUrl))
            {
                exception = new ArgumentException("RPC API URL is invalid.", nameof(apiUrl));
                return false;
            }

            Channel channel = null;

            try
            {
                // A malformed URL throws here and ends up wrapped in the catch below.
                Uri serverUri = new Uri(apiUrl);
                string target = $"{serverUri.Host}:{serverUri.Port}";

                ShutdownChannel();

                channel = new Channel(target, ChannelCredentials.Insecure);
                IHeartbeatService heartbeatService = channel.CreateGrpcService<IHeartbeatService>();

                if (!TrySendHeartbeat(heartbeatService, out exception))
                {
                    _logger.LogWarning(exception, "Initial heartbeat to RPC Server at {ApiUrl} failed.", apiUrl);
                    ShutdownChannelInstance(channel);
                    return false;
                }

                lock (_syncRoot)
                {
                    if (_disposed)
                    {
                        exception = new ObjectDisposedException(nameof(ValvaRiaRpcClient));
                        ShutdownChannelInstance(channel);
                        return false;
                    }

                    _channel = channel;
                    _heartbeatService = heartbeatService;
                    // Cached clients belonged to the old channel, so they are dropped.
                    _serviceClients.Clear();
                }

                return true;
            }
            catch (Exception ex)
            {
                exception = new InvalidOperationException("Failed to connect to RPC Server.", ex);
                _logger.LogError(ex, "Failed to connect to RPC Server at {ApiUrl}.", apiUrl);
                ShutdownChannelInstance(channel);
                return false;
            }
        }

        /// <summary>
        /// Returns true without launching when any process with the server's name is running;
        /// otherwise it launches the found executable hidden and without a shell. A missing
        /// executable gives false with exeFound false, and exceptions from Process.Start pass to
        /// the caller.
        /// </summary>
        private bool TryStartServerProcess(out bool exeFound)
        {
            if (IsRpcServerProcessRunning())
            {
                TraceInfo("An RPC Server process is already running; not starting another one.");
                exeFound = true;
                return true;
            }

            string exePath = FindRpcServerExecutablePath();
            if (string.IsNullOrWhiteSpace(exePath))
            {
                TraceWarning($"RPC Server executable '{RPC_SERVER_EXE_NAME}' was not found under '{AppDomain.CurrentDomain.BaseDirectory}'.");
                exeFound = false;
                return false;
            }

            exeFound = true;
            Process process = Process.Start(
                new ProcessStartInfo
                {
                    FileName = exePath,
                    // The server keeps its data (project list, standards) under this program's data root.
                    Arguments = V9DataStructure.RootFolderArgument,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    CreateNoWindow = true,
                    UseShellExecute = false
                }
            );
            // Process.Start may return null, so the log falls back to a placeholder instead of an
            // id.
            TraceInfo($"Started RPC Server process {process?.Id.ToString() ?? "[unknown]"} from '{exePath}'.");
            return true;
        }

        /// <summary>
        /// Polls RpcServerState every 250 ms until it reports a non-blank URL that differs from
        /// staleUrl, ignoring case; with staleUrl null, any non-blank URL is accepted. After
        /// SERVER_START_TIMEOUT it returns false with apiUrl null.
        /// </summary>
        private bool WaitForServerUrl(string staleUrl, out string apiUrl)
        {
            DateTime start = DateTime.UtcNow;
            DateTime deadline = start + SERVER_START_TIMEOUT;

            while (DateTime.UtcNow < deadline)
            {
                if (
                    RpcServerState.IsServerRunning(out apiUrl)
                    && !string.IsNullOrWhiteSpace(apiUrl)
                    && !string.Equals(apiUrl, staleUrl, StringComparison.OrdinalIgnoreCase)
                )
                {
                    TraceInfo($"RPC Server published '{apiUrl}' after {(long)(DateTime.UtcNow - start).TotalMilliseconds} ms.");
                    return true;
                }

                Thread.Sleep(250);
            }

            TraceWarning($"RPC Server published no URL other than '{(string.IsNullOrWhiteSpace(staleUrl) ? "[none]" : staleUrl)}' within {SERVER_START_TIMEOUT.TotalSeconds:F0} s.");
            apiUrl = null;
            return false;
        }

        /// <summary>
        /// Prefers the file directly in the application base directory; otherwise it searches every
        /// subdirectory and picks the match with the most path segments, the deepest one. Returns
        /// null when there is no match.
        /// </summary>
        private static string FindRpcServerExecutablePath()
        {
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // Outside Windows the server's program (its apphost) has no ".exe".
            string exeName = Environment.OSVersion.Platform == PlatformID.Win32NT ? RPC_SERVER_EXE_NAME : Path.GetFileNameWithoutExtension(RPC_SERVER_EXE_NAME);
            string exactPath = Path.Combine(baseDirectory, exeName);

            if (File.Exists(exactPath))
            {
                return exactPath;
            }

            return Directory
                .EnumerateFiles(baseDirectory, exeName, SearchOption.AllDirectories)
                .OrderByDescending(p => p.Split(Path.DirectorySeparatorChar).Length)
                .FirstOrDefault();
        }

        /// <summary>
        /// Matches on process name alone, so any process with that name counts, whoever started it.
        /// </summary>
        private static bool IsRpcServerProcessRunning()
        {
            return Process.GetProcessesByName(Path.GetFileNameWithoutExtension(RPC_SERVER_EXE_NAME)).Any();
        }

        // Caller must hold _syncRoot.
        private void StartHeartbeatThreadNoLock()
        {
            // Recreates the wake event that a completed Dispose set to null.
            if (_heartbeatThreadSignal == null)
            {
                _heartbeatThreadSignal = new AutoResetEvent(false);
            }

            // A live thread still flagged as running is reused, so repeated starts, including
            // recovery running on the heartbeat thread itself, don't create a second loop.
            if (_heartbeatThreadRunning && _heartbeatThread != null && _heartbeatThread.IsAlive)
            {
                return;
            }

            _heartbeatThreadRunning = true;
            _heartbeatThread = new Thread(HeartbeatThreadLoop)
            {
                IsBackground = true,
                Name = nameof(ValvaRiaRpcClient) + ".Heartbeat"
            };
            _heartbeatThread.Start();
        }

        // Caller must hold _syncRoot.
        private Thread StopHeartbeatThreadNoLock()
        {
            // Only clears the flag and detaches the thread; the caller signals and joins it
            // outside the lock.
            _heartbeatThreadRunning = false;
            Thread heartbeatThread = _heartbeatThread;
            _heartbeatThread = null;
            return heartbeatThread;
        }

        /// <summary>
        /// Runs one cycle and then waits up to HEARTBEAT_INTERVAL. A signal ends the loop only when
        /// Dispose or a stop has cleared the running state; otherwise the next cycle starts at
        /// once. An exception that escapes a cycle marks the connection lost and ends this thread,
        /// and a later TryStart then starts a new one.
        /// </summary>
        private void HeartbeatThreadLoop()
        {
            while (true)
            {
                try
                {
                    ExecuteHeartbeatCycle();
                }
                catch (Exception ex)
                {
                    lock (_syncRoot)
                    {
                        _heartbeatThreadRunning = false;
                        _isStarted = false;
                        _heartbeatService = null;
                        _serviceClients.Clear();
                    }

                    _logger.LogError(ex, "Heartbeat background thread stopped due to an unhandled exception.");
                    break;
                }

                if (_heartbeatThreadSignal.WaitOne(HEARTBEAT_INTERVAL))
                {
                    lock (_syncRoot)
                    {
                        if (_disposed || !_heartbeatThreadRunning)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads state under the lock and sends the heartbeat outside it, so a wait of up to 3 s
        /// doesn't block other callers, then updates the failure count under the lock again. A
        /// connection already marked lost goes straight to recovery.
        /// </summary>
        private void ExecuteHeartbeatCycle()
        {
            IHeartbeatService heartbeatService;

            bool needsRecovery = false;
            lock (_syncRoot)
            {
                if (_disposed || !_heartbeatThreadRunning)
                {
                    return;
                }

                if (!_isStarted)
                {
                    needsRecovery = true;
                }

                heartbeatService = _heartbeatService;
            }

            if (needsRecovery)
            {
                TryRecoverConnectionAfterHeartbeatFailure();
                return;
            }

            var heartBeatSuccess = TrySendHeartbeat(heartbeatService, out Exception heartbeatException);
            bool shouldAttemptRecovery = false;
            lock (_syncRoot)
            {
                if (_disposed || !_heartbeatThreadRunning)
                {
                    return;
                }

                if (heartBeatSuccess)
                {
                    _heartbeatFailureCount = 0;
                    return;
                }

                _heartbeatFailureCount++;
                if (_heartbeatFailureCount < MAX_CONSECUTIVE_HEARTBEAT_FAILURES)
                {
                    _logger.LogWarning(heartbeatException, "RPC heartbeat failed ({FailureCount}/{MaxFailures}).", _heartbeatFailureCount, MAX_CONSECUTIVE_HEARTBEAT_FAILURES);
                    return;
                }

                // After the third failure, the cached clients and heartbeat service are dropped
                // and IsStarted turns false, so GetServiceClient callers go through TryStart and
                // wait on _connectionLock while recovery runs.
                _serviceClients.Clear();
                _isStarted = false;
                _heartbeatService = null;
                shouldAttemptRecovery = true;
            }

            _logger.LogWarning(
                heartbeatException,
                "RPC heartbeat failed {MaxFailures} times. Attempting to recover the connection.",
                MAX_CONSECUTIVE_HEARTBEAT_FAILURES
            );
            // Shut down outside _syncRoot because the shutdown can wait up to 2 s.
            ShutdownChannel();

            if (shouldAttemptRecovery)
            {
                TryRecoverConnectionAfterHeartbeatFailure();
            }
        }

        /// <summary>
        /// Runs on the heartbeat thread and shares _connectionLock with TryStart, so a caller's
        /// start and this recovery never connect at the same time. A failure is only logged; the
        /// next cycle finds IsStarted false and tries again.
        /// </summary>
        private void TryRecoverConnectionAfterHeartbeatFailure()
        {
            lock (_connectionLock)
            {
                lock (_syncRoot)
                {
                    if (_disposed)
                    {
                        return;
                    }
                }

                if (TryEnsureServerRunningAndConnect(out Exception recoverException))
                {
                    lock (_syncRoot)
                    {
                        if (_disposed)
                        {
                            return;
                        }

                        // On the heartbeat thread the running flag is still set and the thread is
                        // alive, so this call returns without starting another thread.
                        StartHeartbeatThreadNoLock();
                    }

                    return;
                }

                _logger.LogWarning(recoverException, "Failed to recover RPC connection after heartbeat failure.");
            }
        }

        /// <summary>
        /// Sends the client id, the current UTC ticks and whether a debugger is attached, then
        /// blocks up to HEARTBEAT_TIMEOUT. A timeout, a null reply or any exception gives false
        /// with the reason in exception; a faulted call surfaces from Wait as an
        /// AggregateException.
        /// </summary>
        private bool TrySendHeartbeat(IHeartbeatService heartbeatService, out Exception exception)
        {
            exception = null;

            if (heartbeatService == null)
            {
                exception = new InvalidOperationException("Heartbeat service is not initialized.");
                return false;
            }

            try
            {
                Task<HeartbeatResponse> heartbeatTask = heartbeatService.HeartbeatAsync(
                    new HeartbeatRequest
                    {
                        ClientId = _clientId,
                        ClientUtcTicks = DateTime.UtcNow.Ticks,
                        IsDebuggerAttached = Debugger.IsAttached
                    }
                );

                if (!heartbeatTask.Wait(HEARTBEAT_TIMEOUT))
                {
                    exception = new TimeoutException("RPC heartbeat timed out.");
                    return false;
                }

                if (heartbeatTask.Result == null)
                {
                    exception = new InvalidOperationException("RPC heartbeat returned no response.");
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                _logger.LogWarning(ex, "RPC heartbeat send failed.");
                return false;
            }
        }

        /// <summary>
        /// Detaches _channel under the lock so no other caller can pick it up, then shuts it down
        /// outside the lock.
        /// </summary>
        private void ShutdownChannel()
        {
            Channel channel;
            lock (_syncRoot)
            {
                channel = _channel;
                _channel = null;
            }

            ShutdownChannelInstance(channel);
        }

        /// <summary>
        /// Null is ignored; otherwise it waits at most CHANNEL_SHUTDOWN_TIMEOUT for the shutdown
        /// and returns even if the shutdown hasn't finished.
        /// </summary>
        private static void ShutdownChannelInstance(Channel channel)
        {
            if (channel == null)
            {
                return;
            }

            channel.ShutdownAsync().Wait(CHANNEL_SHUTDOWN_TIMEOUT);
        }
    }
}

/*
 * Launches the external CleverScan program and takes it through a start-up handshake, and checks,
 * stops and reports on running CleverScan processes. A start finds the install folder
 * (CLEVERSCAN_PATH or the program root) and starts the process with mode, host and port arguments.
 * StartCleverScanInternal then waits in turn for opened, initialized and protocol-selected
 * replies, and sends Init and a Json SelectProtocol message between them. The replies arrive
 * through OnOpened, OnInitialized and OnProtocolSelected, which complete three shared EventToTask
 * waits; StopCleverScan cancels any pending wait before it sends Close. The constructor picks the
 * timeouts for these waits, and picks longer ones when the executable is on a CD drive.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.Helpers.Tasks;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging;
using TORLATIX.Core;
using TORLATIX.Core.Helpers;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    class CleverScanRunnerService
    {
        private readonly ILogger _logger = Logger.Get<CleverScanRunnerService>(TORLATIX.Core.Logs.VXComponent.Cleverscan);

        /// <summary>
        /// Default express timeouts. Can be changed to longer delays if csscan liveds on CD drive
        /// </summary>
        const int INITIALIZE_TIMEOUT= 10;
        /// <summary>
        /// All timeout constants are in seconds; the constructor turns them into TimeSpan values.
        /// </summary>
        const int OPEN_TIMEOUT = 45;
        const int SELECT_PROTOCOL_TIMEOUT = 10;

        /// <summary>
        /// Longer timeouts to handle slow disc drives
        /// </summary>
        const int INITIALIZE_TIMEOUT_CDROM = 300;
        const int OPEN_TIMEOUT_CDROM = 1800;
        const int SELECT_PROTOCOL_TIMEOUT_CDROM = INITIALIZE_TIMEOUT_CDROM;
        
        /// <summary>
        /// The same name is used to find processes with GetProcessesByName, which takes no
        /// extension, and as the install subfolder under the program root.
        /// </summary>
        const string CleverScanProcessName = "CleverScan";
        const string CleverScanExecutableName = CleverScanProcessName + ".exe";
        const string CleverScanPathEnvironmentVariable = "CLEVERSCAN_PATH";
        
        private readonly NotificationService _notificationService;
        private readonly CleverScanMessageSender _messageSender;
        private readonly VxModeProvider _vxModeProvider;
        private readonly CleverScanProtocolHandler _cleverScanProtocolHandler;
        private readonly NodePartsService _nodePartsService;
        private string _cleverScanDirectory;

        private static readonly Version MinimumSupportedCleverScanVersion = new Version("1.5.0.0");
        
        /// <summary>
        /// There is one wait per handshake reply: StartCleverScanInternal awaits it, the matching
        /// On... method completes it and StopCleverScan cancels it. The same instances are reused
        /// on every start.
        /// </summary>
        private EventToTask _openedEventTask = new EventToTask();
        private EventToTask _initializeEventTask = new EventToTask();
        private EventToTask _protocolSelectedTask = new EventToTask();
        /// <summary>
        /// These are static, so every instance shares them and uses the values set by the most
        /// recently built one.
        /// </summary>
        private static TimeSpan InitializeTimeout;
        private static TimeSpan OpenedTimeout;
        private static TimeSpan SelectProtocolTimeout;

        public CleverScanRunnerService(NotificationService notificationService,
            CleverScanMessageSender messageSender,
            VxModeProvider vxModeProvider,
            CleverScanProtocolHandler cleverScanProtocolHandler,
            NodePartsService nodePartsService)
        {
            _notificationService = notificationService;
            _messageSender = messageSender;
            _vxModeProvider = vxModeProvider;
            _cleverScanProtocolHandler = cleverScanProtocolHandler;
            _nodePartsService = nodePartsService;

            // GetCleverScanExePath fills the cached directory here, so CLEVERSCAN_PATH is read
            // once, when the service is constructed.
            var root = Path.GetPathRoot(GetCleverScanExePath());
            // A network path (\\server\share) gets no DriveInfo and so keeps the short timeouts.
            // On a CD drive, opening may take 1800 s (30 minutes) instead of 45 s.
            var drive = root.StartsWith(@"\\") ? null : new DriveInfo(root);
            if (drive != null && drive.DriveType == DriveType.CDRom)
            {
                InitializeTimeout = TimeSpan.FromSeconds(INITIALIZE_TIMEOUT_CDROM);
                OpenedTimeout = TimeSpan.FromSeconds(OPEN_TIMEOUT_CDROM);
                SelectProtocolTimeout = TimeSpan.FromSeconds(SELECT_PROTOCOL_TIMEOUT_CDROM);
            }
            else
            {
                InitializeTimeout = TimeSpan.FromSeconds(INITIALIZE_TIMEOUT);
                OpenedTimeout = TimeSpan.FromSeconds(OPEN_TIMEOUT);
                SelectProtocolTimeout = TimeSpan.FromSeconds(SELECT_PROTOCOL_TIMEOUT);
            }

        }
        /// <summary>
        /// This is true only while StartCleverScan runs, and it is reset in finally even when the
        /// start throws. StopCleverScan also clears it.
        /// </summary>
        public bool IsStarting { get; private set; }

        public async Task<CleverscanStartResult> StartCleverScan(CleverScanMode mode)
        {
            _logger.Info("StartCleverScan");
            try
            {
                IsStarting = true;
                // The handler is reset to Legacy before each start. Json is requested only later,
                // by the SelectProtocol step of the handshake.
                _cleverScanProtocolHandler.SetProtocol(Messages.ToCleverscan.CleverScanProtocol.Legacy);
                return await StartCleverScanInternal(mode);
            }
            finally
            {
                IsStarting = false;
            }

        }

        public async Task<CleverscanStartResult> EnsureCleverScanIsRunning()
        {
            // A viewer mode is used here: LightViewer when the app is in viewer mode or the
            // license is invalid, otherwise Viewer.
            var mode = (_vxModeProvider.IsInViewerModeOrHasInvalidLicense())
                ? CleverScanMode.LightViewer
                : CleverScanMode.Viewer;

            if (!IsCleverScanRunning())
            {
                _notificationService.Show(CsTranslations.CleverScanNotRunning);
                _logger.Info("CleverScan not running, starting");
                return await StartCleverScan(mode);
            }

            // A CleverScan that another process started, or that was left over from earlier, is
            // not reused. It is asked to close and a new one is started.
            if (!IsCleverScanStartedFromCurrentProcess())
            {
                _notificationService.Show(CsTranslations.NoRunningCsFoundRestart);
                _logger.Info("CleverScan running but was not started from current VX instance, restarting");
                StopCleverScan();
                return await StartCleverScan(mode);
            }

            _notificationService.Show(CsTranslations.CleverScanRunning);
            return CleverscanStartResult.Success;
        }

        public void StopCleverScan()
        {
            if (IsCleverScanRunning())
            {
                // Cancelling a pending wait makes StartCleverScanInternal return Cancelled instead
                // of waiting for its timeout.
                if (_initializeEventTask.IsRunning()) _initializeEventTask.Cancel();
                if (_openedEventTask.IsRunning()) _openedEventTask.Cancel();
                if (_protocolSelectedTask.IsRunning()) _protocolSelectedTask.Cancel();
                // This asks CleverScan to close through the message channel; the process is not
                // killed here.
                _messageSender.Send(new CloseMessage());

                _notificationService.Show(CsTranslations.CleverScanStopped);
            }

            // This runs even when no CleverScan process was found.
            IsStarting = false;
        }

        /// <summary>
        /// OnOpened, OnInitialized and OnProtocolSelected only complete their matching wait. A
        /// reply that comes when nobody waits has no other effect here.
        /// </summary>
        public void OnOpened()
        {
            _openedEventTask.NotifyEventOccured();
        }

        public void OnInitialized()
        {
            _initializeEventTask.NotifyEventOccured();
        }

        public void OnProtocolSelected()
        {
            _protocolSelectedTask.NotifyEventOccured();
        }

        public Version GetCleverScanVersion()
        {
            var path = GetCleverScanExePath();
            return GetCleverScanVersion(path);
        }
        public  async Task<CleverscanStartResult> StartCleverScanInternal(CleverScanMode mode)
        {
            // A project must be open before anything starts. It is used again at the end to build
            // the node-parts message.
            var project = WCProject.CurrentProject;
            if (project == null)
            {
                _logger.Error("Failed to start CleverScan, no VX project is currently opened");
                return CleverscanStartResult.Error;
            }
            
            var startResult = StartCleverScanProcess(mode);
            if (startResult != CleverscanStartResult.Success)
            {
                return startResult;
            }

            // The opened step: a timeout gives a plain Error, unlike the later steps, which report
            // TimedOutWaitingForInitialized.
            var waitOpenedResult = await _openedEventTask.WaitForEventAsync(OpenedTimeout);
            if (waitOpenedResult == EventToTaskStatus.Timeout)
            {
                _logger.Error("Timed out waiting for opened message");
                return CleverscanStartResult.Error;
            }
            if (waitOpenedResult == EventToTaskStatus.Cancelled)
            {
                _logger.Info("CleverScan opening cancelled by the user");
                return CleverscanStartResult.Cancelled;
            }

            _notificationService.Show(CsTranslations.CsOpened);

            // Each message is sent only after the previous reply arrived, so CleverScan is never
            // asked to initialize before it has reported that it opened.
            _messageSender.Send(new InitMessage());

            var waitInitResult = await _initializeEventTask.WaitForEventAsync(InitializeTimeout);
            if (waitInitResult == EventToTaskStatus.Timeout)
            {
                _logger.Error("Timed out waiting for initialized message");
                return CleverscanStartResult.TimedOutWaitingForInitialized;
            }

            if (waitInitResult == EventToTaskStatus.Cancelled)
            {
                _logger.Info("Initialization cancelled by the user");
                return CleverscanStartResult.Cancelled;
            }
            _notificationService.Show(CsTranslations.CsInitialized);

            // Json is asked for only after initialization. The earlier messages go out while the
            // handler is still in Legacy mode.
            var selectProtocolMessage = new SelectProtocolMessage() { Protocol = CleverScanProtocol.Json };
            _messageSender.Send(selectProtocolMessage);
            
            var waitProtocolSelectedResult = await _protocolSelectedTask.WaitForEventAsync(SelectProtocolTimeout);
            if (waitProtocolSelectedResult == EventToTaskStatus.Timeout)
            {
                _logger.Error("Timed out waiting for protocol selected message");
                return CleverscanStartResult.TimedOutWaitingForInitialized;
            }
            
            if (waitProtocolSelectedResult == EventToTaskStatus.Cancelled)
            {
                _logger.Info("Operation cancelled by the user");
                return CleverscanStartResult.Cancelled;
            }

            // A null message means nothing is sent and the start still counts as Success.
            var initializeNodePartsMessage = _nodePartsService.PrepareInitializePartsMessage(project);
            if (initializeNodePartsMessage != null)
            {
                _messageSender.Send(initializeNodePartsMessage);
            }
            
            return CleverscanStartResult.Success;
        }
        
        private CleverscanStartResult StartCleverScanProcess(CleverScanMode mode)
        {
            var workingDirectory = GetCleverScanDirectory();
            var fileName = GetCleverScanExePath();
            // The version is read before the file is checked. For a missing file
            // GetCleverScanVersion returns null, so the log shows "unknown" and ExecutableNotFound
            // follows.
            var version = GetCleverScanVersion();

            // For Viewer mode and an MQ port of 5000, the arguments are "--viewermode
            // --host=localhost --port=5000". CleverScan connects back to this app's message queue
            // on that port.
            var startInfo = new ProcessStartInfo()
            {
                FileName = fileName,
                WorkingDirectory = workingDirectory,
                Arguments = $"{GetCleverScanModeArgument(mode)} --host=localhost --port={MQHandler.MQPort}"
            };

            _logger.Info("Attempting to start CleverScan (version: {0}): '{1} {2}'", version?.ToString() ?? "unknown",
                startInfo.FileName, startInfo.Arguments);

            if (!File.Exists(startInfo.FileName))
            {
                return CleverscanStartResult.ExecutableNotFound;
            }

            // An unreadable version (null) does not block the start; only a known version below
            // the minimum is refused.
            if (version != null && version < MinimumSupportedCleverScanVersion)
            {
                return CleverscanStartResult.UnsupportedVersion;
            }

            try
            {
                var p = new Process() { StartInfo = startInfo };
                p.Start();
                // The main window stops the scanner it started when it closes.
                CleverscanInteraction.RunningScan = p;
                // This blocks the calling thread until the new process's message loop is idle. Any
                // exception from Start or from this wait lands in the catch below.
                p.WaitForInputIdle();
            }
            catch (Exception e)
            {
                // This native error code is treated as a user cancel, for example when the elevation prompt
                // is declined.
                int? nativeErrorCode = (e as Win32Exception)?.NativeErrorCode;
                if (nativeErrorCode == 1223)
                {
                    return CleverscanStartResult.Cancelled;
                }

                // The exception's Win32 error (else the last Win32 error) tells elevation failures
                // apart. Codes 740 and 1471 show the run as Administrator warning.
                int errorCode = nativeErrorCode ?? Marshal.GetLastWin32Error();
                switch (errorCode)
                {
                    // https://learn.microsoft.com/en-us/windows/win32/debug/system-error-codes--700-999-
                    case 740:
                    case 1471:
                        System.Windows.Forms.MessageBox.Show(CsTranslations.CantStartCSAsAdmin, CleverScanProcessName,
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        break;
                }
                // After the warning box the failure is still logged, and Error is returned as for
                // any other code.
                _logger.Exception(e, $"Failed to start cleverscan, kernel error code: {errorCode}. \nDetails");
                return CleverscanStartResult.Error;
            }

            return CleverscanStartResult.Success;
        }

        private string GetCleverScanModeArgument(CleverScanMode mode)
        {
            switch (mode)
            {
                case CleverScanMode.Scanning:
                    return "--scanningmode";
                case CleverScanMode.Viewer:
                    return "--viewermode";
                case CleverScanMode.LightViewer:
                    return "--lightviewermode";
                default:
                    // Any mode outside these three throws, so a new CleverScanMode value needs its
                    // own argument here.
                    throw new ArgumentException("mode");
            }
        }
        private string GetCleverScanDirectory()
        {
            // The directory is worked out once per instance; later changes to the environment
            // variable are not seen.
            if (_cleverScanDirectory != null)
            {
                return _cleverScanDirectory;
            }

            return _cleverScanDirectory = GetCleverScanDirectoryInternal();
        }

        private string GetCleverScanDirectoryInternal()
        {
            var envVariablePath = Environment.GetEnvironmentVariable(CleverScanPathEnvironmentVariable);
            // The variable is used only when CleverScan.exe actually exists in that folder;
            // otherwise the default location under the program root is used.
            if (!string.IsNullOrWhiteSpace(envVariablePath) && File.Exists(Path.Combine(envVariablePath, CleverScanExecutableName)))
            {
                _logger.Info("Got cleverscan path from env variable {0}: '{1}'",CleverScanPathEnvironmentVariable ,envVariablePath);
                return envVariablePath;
            }
            return Path.Combine(TORLATIXCommon.Application.Environment.ProgramRoot, CleverScanProcessName);
        }

        
        internal bool IsCleverScanRunning()
        {
            // This matches any process with that name, whoever started it, so
            // EnsureCleverScanIsRunning checks the parent process separately.
            return Process.GetProcessesByName(CleverScanProcessName).Any();
        }

        private bool IsCleverScanStartedFromCurrentProcess()
        {
            var currentProcessId = Process.GetCurrentProcess().Id;
            // A process counts only when its parent process id, from GetParentProcessId, equals
            // this app's id. A CleverScan started from another instance or by hand does not match.
            return Process.GetProcessesByName(CleverScanProcessName).Any(p => p.GetParentProcessId() == currentProcessId);
        }
        
        private Version GetCleverScanVersion(string path)
        {
            try
            {
                // The version is built from the file's four version parts. Any failure, including
                // a missing file, is logged and gives null.
                var versionInfo = FileVersionInfo.GetVersionInfo(path);
                if (versionInfo == null)
                {
                    _logger.Error("Failed to get version from file {0}", path);
                    return null;
                }

                return new Version(versionInfo.FileMajorPart, versionInfo.FileMinorPart, versionInfo.FileBuildPart, versionInfo.FilePrivatePart);
            }
            catch (Exception e)
            {
                _logger.Exception(e, "Failed to get version from file: " + path);
                return null;
            }
        }

        /// <summary>
        /// The result is &lt;CleverScan directory&gt;\CleverScan.exe. The directory comes from the
        /// cache, so every call gives the same path.
        /// </summary>
        private string GetCleverScanExePath()
        {
            return Path.Combine(GetCleverScanDirectory(), CleverScanExecutableName);
        }
    }

    // CleverScanMode is declared in CleverScanMode.cs.
}

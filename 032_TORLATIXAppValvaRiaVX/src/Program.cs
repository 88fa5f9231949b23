/*
 * Starts the Windows Forms desktop application. Main sets culture and language, wires logging and
 * exception handlers, and starts monitoring, the API, the GIS license and the post-install update.
 * It then checks the data root folder and shows a splash screen. Unless the window is suppressed,
 * it takes a single-instance mutex. It then chooses read-only viewer mode and initializes shared
 * services, and Start launches a separate RPC server process before the main form runs. On
 * application exit, the handlers tear this down in reverse: shared state, the mutex, the license
 * connection and finally the RPC server process. The assembly resolver built in the static
 * constructor is the only static state, used both for AssemblyResolve and, through reflection, to
 * log the assemblies path.
 */
using DataValidator;
using System;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Security.Permissions;
using TORLATIX.App.ValvaRia.SHARED;
using TORLATIX.ProgressNotification;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Net;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.RpcImplementation;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

using System.IO.Compression;

namespace TORLATIX.App.ValvaRia.VX
{
    static class Program
    {
        #region - defines, variables -

        /// <summary>
        /// Имя класса
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX";
        /// <summary>
        /// Passed to WaitForExit after the server process is killed; shutdown carries on once this
        /// bound passes, whether or not the process has ended.
        /// </summary>
        private const int RPC_SERVER_EXIT_TIMEOUT_MS = 5000;
        /// <summary>
        /// Для разрешения зависимостей сборок из плагинов
        ///  Если плагин ссылается на сборку, распространяемую в составе основного приложения (напр. Infragistics controls),
        ///  то рантаймом CLR выдается ошибка Could not load file or assembly ...
        /// </summary>
        private static VxAssemblyResolver _assemblyResolver;

        #endregion

        #region - constructor -

        /// <summary>
        /// Статический конструктор
        /// </summary>
        static Program()
        {
            // An explicit static constructor runs before Main's body executes, so the resolver is
            // attached before any startup code below needs a plugin dependency.
            _assemblyResolver = new VxAssemblyResolver();
            // Only the requested assembly name is forwarded; whatever the resolver returns becomes
            // the CLR's answer, and a null result lets the normal load failure stand.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) => _assemblyResolver.AssemblyResolve(args.Name);
        }
        #endregion

        #region - event handlers -

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        [SecurityPermission(SecurityAction.Demand, ControlAppDomain = true)]
        static void Main(string[] args)
        {
            // Kept until Shared.Start, which receives it after all other initialization.
            bool _blnIsTurkish = false;
            //учитываем турецкий язык как базовый
            if (CultureInfo.CurrentCulture.Name == "tr-TR")
            {
                // Only the formatting culture of this thread is switched to invariant, so number,
                // date and culture-sensitive casing rules stop following Turkish conventions; the
                // UI language is set separately to TUR_TR through Translation.
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                TORLATIX.Core.Translation.ChangeLanguage("TUR_TR");
                _blnIsTurkish = true;
            }

            // Forces the logger configuration's static constructor to run now, before the first
            // log call below; it does nothing if that constructor has already run.
            RuntimeHelpers.RunClassConstructor(typeof(TORLATIX.Core.Logs.LoggerConfiguration).TypeHandle);

            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            // Must be set before any window is created, otherwise WinForms throws; CatchException
            // sends UI-thread exceptions to Application_ThreadException instead of ending the
            // process.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            // Covers exceptions that escape the message loop or other threads; the handler only
            // cleans up and reports, and the runtime still ends the process afterwards.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            // Both calls have to come before the first window, which is why they precede the
            // splash screen and any message box.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //
            // Start monitoring agent and events.
            TORLATIX.App.ValvaRia.VX.LOGIC.Monitoring.VXMonitoringGateway.Startup(V9DataStructure.RootFolder);

            // Initialize API
            APIInitializer.Initialize();

            // Initialize GIS license
            TORLATIX.App.ValvaRia.VX.LOGIC.GisLicense.Initialize();

            //
            // Run one-time after-installation update routine.
            TORLATIX.App.ValvaRia.VX.LOGIC.AfterInstallation.ConfigurationUpdateRunner.Run();

            // Logged unconditionally so the resolver's probing folders appear in every startup
            // log.
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.clmFlowInfo, clsCore.enmClassTypes.ctAppStartup,
                CLASS_NAME, "Main", "Assemblies path = " + GetAssembliesPath());

            //Backup root path
            string pstrOriginalRootFolder = V9DataStructure.RootFolder;
            //Check that rootpath is valid. Otherwise use default.
            if (!Directory.Exists(V9DataStructure.RootFolder))
            {
                //
                // Try fallback to default path.
                VXRootPathsProvider.DocumentsRootPath = TORLATIX.Core.clsCore.AbsCommonCompanyDataPath;
            }

            //
            // Validate root path.
            if (!V9DataStructure.IsRootFolderValid())
            {
                // Reached if the original root folder, or the default folder substituted for a
                // missing one, fails validation; the user is told, the error is logged, and the
                // process ends with exit code 1.
                string invalidFolderCaption = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValvaRiaVX_RootFolderValidationTitle", "Invalid root folder");
                string invalidFolderText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValvaRiaVX_RootFolderValidation", "Invalid root folder detected: \"{0}\". Application will terminate.", V9DataStructure.RootFolder);
                TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(invalidFolderText, invalidFolderCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Logger.Get<V9DataStructure>(VXComponent.Environment).Error(invalidFolderText);
                Environment.Exit(1);
            }

            // Runs before the configuration check so that SDK GIS logging is already set up for
            // the rest of startup.
            InitializeSdkGisLogging();
            // Throws on any configuration failure, so startup stops here before the splash screen
            // appears.
            ValidateConfigurationSerialization();
            SplashScreenGateway.Show(title: null, progressMax: 10, progressText: TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValvaRiaVX_SplashScreenLoading", "Loading modules..."));

            Cursor.Current = Cursors.WaitCursor;

            // The processed command-line data becomes part of the mutex name, so instances started
            // with different data do not block each other.
            string paramData = Core.Core.CommandLine.Process(args);

            // The || short-circuits: in no-window mode no mutex is created at all, so any number
            // of such instances may run. Otherwise the name is "TORLATIX$App$" + product name +
            // "$" + paramData, and a failed CreateMutex leads to the already-running message.
            if (TORLATIXCommon.CommandLine.NoWindow || ValvaRiaCommon.CreateMutex("TORLATIX$App$" + Application.ProductName + "$" + paramData))
            {
                // For a root folder such as "D:\Data\Vx" this looks in "D:\" for files named
                // DISK*; only the first match is checked, and if it carries the read-only
                // attribute, viewer mode is forced.
                string path = Path.GetPathRoot(V9DataStructure.RootFolder);
                var files = Directory.GetFiles(path, "DISK*");
                var isReadOnly = files.Length > 0 && new FileInfo(files[0]).IsReadOnly;
                var readOnlyMode = Core.Core.CommandLine.ViewerMode;
                if (isReadOnly)
                {
                    // Viewer mode from read-only media also sets up GStreamer and switches the
                    // license to mode lmTryCycle with key id "VIEWER"; viewer mode requested only
                    // on the command line does neither.
                    SetupGStreamer();
                    Net.Net.VXKeyMode = LicMode.lmTryCycle;
                    Net.Net.VXKeyId = "VIEWER";
                    readOnlyMode = true;
                }

                // True when either the command line asks for viewer mode or the medium was
                // detected as read-only.
                Core.Core.Application.ReadOnlyMode = readOnlyMode;

                // Reset first so that read-only mode always leaves Citrix mode off; the setting is
                // read only for writable sessions.
                TORLATIXCommon.Application.CitrixMode = false;
                if (!readOnlyMode)
                {
                    TORLATIXCommon.Application.CitrixMode = Convert.ToBoolean(Properties.Settings.Default.CitrixMode);
                }
                // In Citrix mode only a progress message is added here.
                if (TORLATIXCommon.Application.CitrixMode)
                {
                    //Считывание всей конфигурации для работы в Citrix режиме
                    SplashScreenGateway.UpdateProgress(TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpdateUserConfiguration", "Update user configuration"), true);
                }
                if (!readOnlyMode)
                {
                    // Given the folder captured before the fallback, so the user configuration
                    // check sees the root path that was actually configured, even when it did not
                    // exist.
                    MultiUserManagement.CheckUserConfig(pstrOriginalRootFolder);
                }

                // The order matters: shared init, translation routing, callback dispatcher,
                // maintenance, shared start, then the RPC server; the main form is created only
                // after all of them return.
                Shared.Init(readOnlyMode);

                IFaceVXTranslation.RouteVXTranslation(TORLATIX.ValvaRia.VXToV8Translation.IFaceV8Translation);

                // Загрузка справочной информации
                Init();

                Shared.Maintenance();

                Maintenance();

                Shared.Start(_blnIsTurkish);

                // A failure inside StartRpcServer is rethrown and leaves Main, so the main form is
                // never created; a missing server executable only returns, and the form still
                // opens.
                Start();

                if (!TORLATIXCommon.CommandLine.NoWindow)
                {
                    // Запуск главного окна
                    WCProject.MainForm = new MainForm();
                    // Blocks until the main form closes; the ApplicationExit handler then does the
                    // shutdown work.
                    Application.Run(WCProject.MainForm as Form);
                }
            }
            else
            {
                string msg16;
                // With a license activation code on the command line, the message asks the user to
                // close the running instance and retry rather than only reporting it.
                if (string.IsNullOrEmpty(Core.Core.CommandLine.LicenseActivationCode))
                    msg16 = TORLATIX.Core.Translation.Msg(CLASS_NAME, "MsgAppAlreadyRunning", "The {0} application is already running on this computer!", TORLATIXCommon.Application.Name);
                else
                    msg16 = TORLATIX.Core.Translation.Msg(CLASS_NAME, "MsgAppAlreadyRunningTryAgain", "The {0} application is already running on this computer. Turn it off and try again.", TORLATIXCommon.Application.Name);

                // The splash screen is closed first so it does not cover the message box;
                // DefaultDesktopOnly shows the box on the active desktop.
                SplashScreenGateway.Close();
                TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(msg16 + "\n" + string.Empty, TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            }
        }

        /// <summary>
        /// Points GStreamer at BaseDirectory\..\Assemblies\gstreamer, for example
        /// "C:\App\bin\..\Assemblies\gstreamer", since Path.Combine does not collapse "..". Both
        /// variables are set for this process only, so they affect it and child processes started
        /// afterwards.
        /// </summary>
        static void SetupGStreamer()
        {
            string absolutePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..\\", "Assemblies", "gstreamer");
            Environment.SetEnvironmentVariable("GSTREAMER_1_0_ROOT_X86", absolutePath, EnvironmentVariableTarget.Process);
            string path = Environment.GetEnvironmentVariable("PATH");
            // Prepending puts the bundled folder first in the DLL search order. The substring
            // check stops repeated calls from adding it again, and a null PATH is left untouched.
            if (path != null && !path.Contains(absolutePath))
            {
                path = absolutePath + ";" + path;
                Environment.SetEnvironmentVariable("PATH", path, EnvironmentVariableTarget.Process);
            }
        }

        /// <summary>
        /// Reading ServiceHostHelper.Configuration triggers that type's static initialization; a
        /// broken configuration then surfaces as a TypeInitializationException.
        /// </summary>
        private static void ValidateConfigurationSerialization()
        {
            try
            {
                var _ = ServiceHost.ServiceHostHelper.Configuration;
            }
            catch (TypeInitializationException e)
            {
                // The configuration error is expected two levels down; with any other nesting the
                // cast yields null, no message is shown, and the exception is only rethrown.
                var configurationError = e.InnerException?.InnerException as ConfigurationErrorsException;
                if (configurationError?.BareMessage != null && configurationError.BareMessage.Contains(
                        "oracle.dataaccess.client"))
                {
                    var caption = Translation.Txt(CLASS_NAME, "OracleClientValidation_Caption",
                        "Configuration system failed to initialize");
                    VXMessageBox.Show(Translation.Txt(CLASS_NAME, "OracleClientValidation_Text",
                            "Unrecognized Oracle section configuration. Please install Oracle client first"),
                        caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Rethrows in every case, with the original stack, so startup never continues past
                // a configuration that failed to load.
                throw;
            }
        }

        /// <summary>
        /// Получить список папок для копирования и загрузки сборок
        /// </summary>
        private static string GetAssembliesPath()
        {
            // Calls the resolver's non-public instance method by reflection; a null or non-string
            // result becomes an empty string, so the log line never contains null.
            return typeof(VxAssemblyResolver).GetMethod("GetAssembliesPath", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(_assemblyResolver, new object[0]) as string
                ?? string.Empty;
        }

        /// <summary>
        /// Must run before Shared.Start and Start, since Main calls it right after translation
        /// routing.
        /// </summary>
        private static void Init()
        {
            //
            // Инициализировать диспетчер колбеков отображения.
            CallBackDispatcher.Init();
        }

        public static void Start()
        {
            StartRpcServer();
        }

        private static void StartRpcServer()
        {
            // Routes the RPC client's info and warning diagnostics into this logger before any
            // client is created.
            var log = Logger.Get("Program", VXComponent.Environment);

            CalveFen.Rpc.ClientNet48.ValvaRiaRpcClient.UseDiagnosticsSink(log.Info, log.Warning);

            //
            // Check and start rpc server.
            var testServerLoaded = new TORLATIX.Core.LOGIC.NetFrameworkDetector();
            // Requires both the .NET 8 runtime and the ASP.NET Core runtime. When either is
            // missing, the message lists a download link for each missing one, and startup then
            // continues to launch the server anyway.
            var dotNetTest = testServerLoaded.CheckMinimumVersion(DotNetVersion.dnetCore8);
            if (dotNetTest.DotNet == false || dotNetTest.AspDotNet == false)
            {
                var caption = TORLATIX.Core.Translation.Txt(CLASS_NAME, "MissingDotNetRuntimeCaption",
                    "Missing .NET 8.0 Runtime");
                var text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "MissingDotNetRuntime",
                    ".NET 8.0 Runtime is missing.\r\nIt's required for correct working of ValvaRia VX application.\r\nPackages can be downloaded from:");
                if (dotNetTest.DotNet == false)
                {
                    text += "\r\n" + testServerLoaded.DotNet8Url;
                }

                if (dotNetTest.AspDotNet == false)
                {
                    text += "\r\n" + testServerLoaded.DotNet8AspUrl;
                }

                TORLATIX.Core.UI.LongTextMessageBox.Show(text, caption, "", MessageBoxButtons.OK, null, true);
            }

            // The server is launched only when the application runs from inside the program root,
            // using a case-sensitive prefix test; otherwise no process is started here, but the
            // client factory below is still registered.
            if (Application.StartupPath.StartsWith(TORLATIXCommon.Application.Environment.ProgramRoot))
            {
                var programRootDir = new DirectoryInfo(TORLATIXCommon.Application.Environment.ProgramRoot);
                // Searches every subfolder of the program root and takes the first match; the file
                // name has .exe only on Windows NT platforms.
                var rpcServerFile = programRootDir.GetFiles(Environment.OSVersion.Platform == PlatformID.Win32NT ? "CalveFen.Rpc.Server.exe" : "CalveFen.Rpc.Server", SearchOption.AllDirectories)
                    .FirstOrDefault();
                if (rpcServerFile == null)
                {
                    log.Warning(
                        TORLATIX.Core.Translation.Txt(CLASS_NAME, "RpcServerNotFound_Title",
                            "ValvaRia RPC Server Not Found or Corrupted"),
                        TORLATIX.Core.Translation.Txt(CLASS_NAME, "RpcServerNotFound_Msg",
                            "The required RPC Server executable file could not be found. Please reinstall the application."));
                    SplashScreenGateway.Close();
                    TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(
                        "RPC Server installation is corrupted. Please contact support.",
                        TORLATIX.Core.Translation.Txt(CLASS_NAME, "RpcServerNotFound_Title",
                            "ValvaRia RPC Server Not Found or Corrupted"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Returning here skips the client factory and video grabber registration, but
                    // Main does not stop.
                    return;
                }

                // The data root is passed as the argument, and the process runs hidden without a
                // console window.
                var startInfo = new ProcessStartInfo
                {
                    FileName = rpcServerFile.FullName,
                    // The server keeps its data (project list, standards) under this program's data root.
                    Arguments = V9DataStructure.RootFolderArgument,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    CreateNoWindow = true,
                };

                // The child process is not awaited and no handle is kept, so TerminateRpcServer
                // later finds it by name.
                Process.Start(startInfo);
            }

            try
            {
                // A factory is registered rather than one instance; each invocation builds a new
                // client.
                TORLATIX.ValvaRia.Database.RpcImplementation.RpcFeatures.SetDefaultRpcClient(() =>
                    {
                        return new CalveFen.Rpc.ClientNet48.ValvaRiaRpcClient(null);
                    });

                var license = ValvaRiaCommon.Application.Environment.CurrentLicense;
                // The ethernet video grabber is registered only when every listed feature is
                // licensed together.
                var checkLic = license.CheckFeaturesAll(Modules.ComputerVX_ElectroScan, Modules.GSTREAMER);
                if (checkLic.Value == LicResult.ok)
                {
                    TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder.TorlatixVideoRecorder.RegisterEthernetVideoStreamGrabber();
                }
            }
            catch (Exception ex)
            {
                log.Warning(
                    TORLATIX.Core.Translation.Txt(CLASS_NAME, "RpcServerError_Title",
                        "ValvaRia RPC Server Not Found or Corrupted"));

                // Both the exception and its inner exception are logged; a missing inner exception
                // is passed as null.
                log.Exception(ex, ex?.StackTrace);
                log.Exception(ex?.InnerException, ex?.InnerException?.StackTrace);

                SplashScreenGateway.Close();

                TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(
                    TORLATIX.Core.Translation.Txt(CLASS_NAME, "RpcServerError_Message", "Please restart ValvaRia VX."),
                    TORLATIX.Core.Translation.Txt(CLASS_NAME, "RpcServerError_Title",
                        "ValvaRia RPC Server Not Found or Corrupted"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Rethrown after the user is told, so the exception leaves Start and Main before
                // Application.Run.
                throw;
            }
        }

        /// <summary>
        /// The license is disconnected only if it was initialized, so exiting after an early
        /// startup failure does not touch an uninitialized license.
        /// </summary>
        public static void Exit()
        {
            if (ValvaRiaCommon.Application.Environment.IsLicenseInitialized)
            {
                ValvaRiaCommon.Application.Environment.CurrentLicense.Disconnect();
            }

            TerminateRpcServer();

            return;
        }

        private static void TerminateRpcServer()
        {
            // The URL is captured before the client is disposed and is then passed unchanged to
            // ClearPublishedServerUrl at the end.
            string publishedServerUrl = CalveFen.Rpc.ClientNet48.ValvaRiaRpcClient.PublishedServerUrl;
            CalveFen.Rpc.ClientNet48.ValvaRiaRpcClient.Instance.Dispose();

            // Gives "CalveFen.Rpc.Server", the form GetProcessesByName expects, without the
            // extension.
            var procName = Path.GetFileNameWithoutExtension("CalveFen.Rpc.Server.exe");
            // Only the first process with the server name in the current session is killed; the wait
            // is bounded by RPC_SERVER_EXIT_TIMEOUT_MS, 5000 ms.
            var currentSessionId = Process.GetCurrentProcess().SessionId;
            // Matching on session id leaves servers started by other users' sessions on the same
            // machine running.
            var rpcServer =
                Process.GetProcessesByName(procName).FirstOrDefault(p => p.SessionId == currentSessionId);
            if (rpcServer != null)
            {
                // Kill ends the process without a graceful shutdown; if WaitForExit times out, its
                // false result is ignored.
                rpcServer.Kill();
                rpcServer.WaitForExit(RPC_SERVER_EXIT_TIMEOUT_MS);
            }

            CalveFen.Rpc.ClientNet48.ValvaRiaRpcClient.ClearPublishedServerUrl(publishedServerUrl);
        }

        private static void InitializeSdkGisLogging()
        {
            TORLATIX.ValvaRia.SDK.GIS.LoggingExtensions.SdkGisLogger.InitializeSdkGisLogging(VXComponent.Environment);
        }

        /// <summary>
        /// Завершение работы приложения
        /// </summary>
        private static void Application_ApplicationExit(object sender, EventArgs e)
        {
            // Runs in reverse of startup: shared state first, then the single-instance mutex, then
            // the license and the RPC server.
            Shared.Exit();

            //Выгрузить мьютекс, чтоб не было лишних назойливых сообщений
            ValvaRiaCommon.ReleaseMutex();

            Exit();
        }

        /// <summary>
        /// Closes any splash or loading box so it does not stay on screen over a failed operation;
        /// under CatchException the application keeps running after this handler.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            SplashScreenGateway.Close();
            LoadingBoxGateway.Close(true);

            Logger.Get(VXComponent.ValvaRiaVXLib, sender).Exception(e.Exception, "");

            // Exceptions whose text mentions PdfSharp are only logged; all others also raise an
            // error notification.
            if (!e.Exception.ToString().Contains("PdfSharp"))
                TORLATIX.Core.ProgressNotification.ProgressSimple(null, TorlatixNotifyLevels.Error,
                    "Applicaton thread exception: " + e.Exception.ToString());
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            SplashScreenGateway.Close();
            LoadingBoxGateway.Close(true);

            // ExceptionObject need not be an Exception, so a blank Exception takes its place and
            // logging still gets a non-null value.
            Exception exception = e.ExceptionObject as Exception ?? new Exception();
            Logger.Get(VXComponent.ValvaRiaVXLib, sender).Exception(exception, "CurrentDomain_UnhandledException");

            TORLATIX.Core.ProgressNotification.ProgressSimple(null, TorlatixNotifyLevels.Error,
                "Domain unhandled exception: " + e.ToString());
        }

        public static void Maintenance()
        {
        }
        #endregion



    }
}

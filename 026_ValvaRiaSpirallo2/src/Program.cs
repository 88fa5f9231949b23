namespace ValvaRia.Spirallo2;

using System.Diagnostics;
using System.IO;
using System.Text.Json;
using TORLATIX.Core;
using DevExpress.LookAndFeel;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Utils;
using DevExpress.Utils.MVVM.Services;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using global::CalveFen.Api.Common;
using global::CalveFen.Api.Services;
using LibVLCSharp.Shared;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using LogLevel = Microsoft.Extensions.Logging.LogLevel;
using NetMQ.Monitoring;
using ValvaRia.Gstreamer.StreamRecorder;
using ValvaRia.Interfaces;
using ValvaRia.Spirallo2.Features;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Features.Report;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers;
using ValvaRia.Spirallo2.Providers.Interfaces;
using ValvaRia.Spirallo2.Services;
using ValvaRia.Spirallo2.ViewModels;
using ValvaRia.Spirallo2.Views;
using CalveFen.Api.DataServices;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.Common.Interfaces;

internal static partial class Program
{
    /// <summary>
    /// Passed as the first argument to every Translation.Msg call here, together with a message key
    /// and an English fallback text.
    /// </summary>
    private const string CLASS_NAME = "ValvaRia.Spirallo2.Program";
    /// <summary>
    /// Null until ConfigureServices assigns it, so every use is null-conditional; anything logged
    /// earlier, such as a failure while acquiring the global mutex, is silently dropped.
    /// </summary>
    private static ILogger<MainView>? _logger;
    private static IServiceProvider? _serviceProvider;
    /// <summary>
    /// Set once in Initialize to the WinForms context of the main thread; ShowMessageBoxSafe
    /// compares against it, and MainViewModel receives it through its factory.
    /// </summary>
    private static SynchronizationContext? _mainThreadContext;
    /// <summary>
    /// Used as is for the session-local mutex and with a "Global\" prefix for the machine-wide one.
    /// </summary>
    private const string MUTEX_NAME = "ValvaRia$App$ValvaRia.Spirallo2";
    /// <summary>
    /// Both mutex fields are set only after both mutexes were created and owned, and
    /// ReleaseSingleInstanceMutex sets them back to null.
    /// </summary>
    private static Mutex? _localMutex;
    private static Mutex? _globalMutex;
    /// <summary>
    /// Throws instead of returning null, so it may only be read after ConfigureServices has built
    /// the container.
    /// </summary>
    public static IServiceProvider ServiceProvider
        => _serviceProvider ?? throw new InvalidOperationException("ServiceProvider not initialized.");

    /// <summary>
    /// Windows Forms needs a single-threaded apartment on the UI thread for dialogs, clipboard and
    /// COM-based controls.
    /// </summary>
    [STAThread]
    private static void Main(string[] args)
    {
        // All startup and the whole message loop run inside Initialize; the process ends when it
        // returns.
        Initialize(args);
    }

    /// <summary>
    /// Constructed during Program's static field initialization rather than inside Initialize.
    /// </summary>
    private static Spirallo2AssemblyResolver assemblyResolver = new Spirallo2AssemblyResolver();

    private static void Initialize(string[] args)
    {
        // CatchException sends UI-thread exceptions to ThreadException instead of the default
        // handling; it must be set before any control or form is created, or the call throws.
        Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
        Application.ThreadException += OnThreadException;
        // Covers exceptions on threads other than the UI thread; the handler can log and show them
        // but cannot keep the process alive.
        AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;

        Application.EnableVisualStyles();
        // Must run before the first window is created, like SetUnhandledExceptionMode; the splash
        // below would already count.
        Application.SetCompatibleTextRenderingDefault(false);

        // The context is installed now, not left to Application.Run, so dialogs and MainViewModel
        // get the real UI context during startup too.
        var winFormsContext = new WindowsFormsSynchronizationContext();
        SynchronizationContext.SetSynchronizationContext(winFormsContext);
        _mainThreadContext = winFormsContext;

        // These DevExpress global settings are applied before the splash, the first DevExpress
        // form, is shown.
        WindowsFormsSettings.ScrollUIMode = ScrollUIMode.Touch;
        WindowsFormsSettings.UseUIAutomation = DefaultBoolean.True;
        UserLookAndFeel.Default.SetSkinStyle(DevExpress.LookAndFeel.SkinStyle.WXI);

        // If the mutex step fails, the process scan is skipped; if the mutexes were acquired, the
        // scan can still report another process with the same name and reject this start.
        if (!TryAcquireSingleInstanceMutex() || IsAnotherSpiralloInstanceRunning())
        {
            var message = Translation.Msg(
                CLASS_NAME,
                "MsgAppAlreadyRunning",
                "The Spiral Laser application is already running on this computer!");
            var title = Translation.Msg(
                CLASS_NAME,
                "MsgAppAlreadyRunningTitle",
                "ValvaRia Spiral Laser");
            // The dialog is shown before the mutexes are released; release does nothing when
            // acquisition failed, because the fields were never set.
            ShowMessageBoxSafe(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            ReleaseSingleInstanceMutex();
            return;
        }

        // The splash text is localized and assigned before the splash form is shown.
        BusySplashForm.InitialMessage = Translation.Msg(
            CLASS_NAME,
            "SplashStarting",
            "Starting Spiral Laser, please wait...");
        SplashScreenManager.ShowForm(typeof(BusySplashForm));

        // A false result comes from RegisterStartupSettings, which has already logged the error
        // and shown its own dialog.
        if (!ConfigureServices())
        {
            CloseSplashScreen();

            // Disposes the container if one exists; on the settings-failure path it has not been
            // built yet and is still null.
            if (_serviceProvider is IDisposable disposable)
            {
                disposable.Dispose();
            }

            return;
        }

        // Runs before MainView is resolved, because the tab views take the license provider in
        // their constructors. The argument has the form "ProductName - ProductVersion".
        var licenseProvider = ServiceProvider.GetRequiredService<IValvaRiaLicenseProvider>();
        licenseProvider.Initialize(Application.ProductName + " - " + Application.ProductVersion);

        try
        {
            _logger?.LogInformation("Application starting");

            // Resolving MainView builds the whole view graph: tab views, view models and the
            // providers they need.
            var mainForm = ServiceProvider.GetRequiredService<MainView>();
            // The splash stays visible while that graph is built and the form loads, and closes
            // only when the form is first shown.
            mainForm.Shown += (_, _) => CloseSplashScreen();

            // Blocks on the message loop until the main form closes; UI-thread exceptions during
            // the loop go to OnThreadException, not to the catch below.
            Application.Run(mainForm);
        }
        catch (Exception ex)
        {
            // Catches failures while constructing the view graph and anything else that escapes
            // Application.Run.
            CloseSplashScreen();
            LogAndShowError(ex, "Application startup failed");
        }
        finally
        {
            // Runs on normal shutdown and after a startup failure alike, so the mutexes are
            // released and the container disposed exactly once.
            _logger?.LogInformation("Application shutting down");
            ReleaseSingleInstanceMutex();

            // Disposing the container disposes the singletons it created that implement
            // IDisposable, such as the LibVLC instance.
            if (_serviceProvider is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }
    }

    /// <summary>
    /// Tries to create both named mutexes with initial ownership. createdNew is false when another
    /// process already created the name, and then this thread does not own it; so the local mutex
    /// is only disposed in that case, while an owned local mutex is released before being disposed.
    /// The fields are filled only after both succeed, so ReleaseSingleInstanceMutex never releases
    /// a mutex this thread does not own. Any exception from the global mutex, such as access being
    /// denied to an existing one, counts as "already running".
    /// </summary>
    private static bool TryAcquireSingleInstanceMutex()
    {
        var localMutex = new Mutex(true, MUTEX_NAME, out var localCreatedNew);
        if (!localCreatedNew)
        {
            // Not owned here, so it is disposed without ReleaseMutex, which would throw.
            localMutex.Dispose();
            return false;
        }

        try
        {
            var globalMutex = new Mutex(true, $"Global\\{MUTEX_NAME}", out var globalCreatedNew);
            if (!globalCreatedNew)
            {
                globalMutex.Dispose();
                // The local mutex was created and owned a moment ago, so it must be released
                // before disposal so that later starts can acquire it.
                localMutex.ReleaseMutex();
                localMutex.Dispose();
                return false;
            }

            _localMutex = localMutex;
            _globalMutex = globalMutex;
            return true;
        }
        catch (Exception ex)
        {
            // _logger is still null at this point of startup, so this warning is only written when
            // the method runs after ConfigureServices.
            _logger?.LogWarning(
                ex,
                "Could not acquire global single-instance mutex; treating as already running for safety");
            localMutex.ReleaseMutex();
            localMutex.Dispose();
            return false;
        }
    }

    /// <summary>
    /// Second check next to the mutexes: any other process with the same process name counts,
    /// whatever its path. All Process objects, including the current one, are disposed, even though
    /// Any stops at the first match.
    /// </summary>
    private static bool IsAnotherSpiralloInstanceRunning()
    {
        using var currentProcess = Process.GetCurrentProcess();
        var processes = Process.GetProcessesByName(currentProcess.ProcessName);

        try
        {
            return processes.Any(process => process.Id != currentProcess.Id);
        }
        finally
        {
            foreach (var process in processes)
            {
                process.Dispose();
            }
        }
    }

    /// <summary>
    /// Releases and disposes each mutex on its own, so a failure on the local one does not skip the
    /// global one. ReleaseMutex throws if the calling thread does not own the mutex, which is why
    /// both are called from the main thread that acquired them; such failures are logged and
    /// disposal still happens. Nulling the fields makes a second call do nothing.
    /// </summary>
    private static void ReleaseSingleInstanceMutex()
    {
        if (_localMutex != null)
        {
            try
            {
                _localMutex.ReleaseMutex();
            }
            catch (Exception ex)
            {
                _logger?.LogWarning(ex, "Failed to release local single-instance mutex");
            }
            finally
            {
                _localMutex.Dispose();
                _localMutex = null;
            }
        }

        if (_globalMutex != null)
        {
            try
            {
                _globalMutex.ReleaseMutex();
            }
            catch (Exception ex)
            {
                _logger?.LogWarning(ex, "Failed to release global single-instance mutex");
            }
            finally
            {
                _globalMutex.Dispose();
                _globalMutex = null;
            }
        }
    }

    /// <summary>
    /// Can be called any number of times: it acts only while the splash is visible. It is called
    /// from the form's Shown event, the error paths and ShowMessageBoxSafe, so a splash never
    /// covers a dialog. Failures are logged and swallowed so that error handling itself cannot
    /// throw from here.
    /// </summary>
    private static void CloseSplashScreen()
    {
        try
        {
            if (SplashScreenManager.Default?.IsSplashFormVisible == true)
            {
                SplashScreenManager.CloseForm();
            }
        }
        catch (Exception ex)
        {

            _logger?.LogWarning(ex, "Failed to close splash screen");
        }
    }

    /// <summary>
    /// Loads appsettings.json, registers all services, builds the container, replaces _logger with
    /// one from the container, starts MQTT and GStreamer initialization without awaiting them and
    /// applies the skin. It returns false only when the startup settings fail to load. Registration
    /// order does not matter for resolution, since the factory lambdas run only when a service is
    /// first requested.
    /// </summary>
    private static bool ConfigureServices()
    {
        // 1) Build configuration
        var configuration = new ConfigurationBuilder()
            .SetBasePath(AppContext.BaseDirectory)
            .AddJsonFile("appsettings.json", optional: false, reloadOnChange: true)
            .Build();

        // 2) Configure dependency injection and logging
        var services = new ServiceCollection();
        // Logging used by the services the container resolves.
        services.AddLogging(builder =>
        {
            builder.SetMinimumLevel(LogLevel.Debug);
            builder.AddProvider(new WCv2ApiLoggerProvider());
        });

        // This separate factory gives _logger a working logger for errors raised while services
        // are registered, before the container exists; it is disposed when the method returns, and
        // _logger is replaced once the container is built.
        using var loggerFactory = LoggerFactory.Create(builder =>
        {
            builder.SetMinimumLevel(LogLevel.Debug);
            builder.AddProvider(new WCv2ApiLoggerProvider());
        });

        _logger = loggerFactory.CreateLogger<MainView>();

        // 3) Register services
        services.AddSingleton<IConfiguration>(configuration);

        // Bound to the "GstreamerRecorder" section and read through IOptions by
        // SettingsTabViewModel.
        services.AddOptions<GstreamerRecorderOptions>()
            .Bind(configuration.GetSection("GstreamerRecorder"));
        services.AddSingleton<IRecordingStateService, RecordingStateService>();
        services.AddSingleton<IFolderOpener, WindowsFolderOpener>();

        // Returns before anything else is registered, so no container is built when the startup
        // settings are invalid.
        if (!RegisterStartupSettings(services))
        {
            return false;
        }

        services.AddApiServices();
        services.AddDataApiServices();

        // The two roots come from VXRootPathsProvider when this singleton is first resolved.
        services.AddSingleton<IApiFileSystemProvider>(provider =>
        {
            var logger = provider.GetRequiredService<ILogger<WCv2ApiLocalFileSystemProvider>>();
            return new WCv2ApiLocalFileSystemProvider(
                logger,
                VXRootPathsProvider.ApplicationRootPath,
                VXRootPathsProvider.DocumentsRootPath
            );
        });

        // One connection provider on the port from the startup settings; as a singleton it is
        // shared by the three settings-based providers below.
        services.AddSingleton<IVxDataProvider>(sp =>
        {
            var settings = sp.GetRequiredService<SpiralloStartupSettings>();
            var logger = sp.GetRequiredService<ILogger<ZmqVxDataProvider>>();
            var recordingStateService = sp.GetRequiredService<IRecordingStateService>();
            return new ZmqVxDataProvider(settings.VxConnectionPort, logger, recordingStateService);
        });

        services.AddSingleton<ISpiralloApplicationSettingsProvider>(sp =>
        {
            var vxDataProvider = sp.GetRequiredService<IVxDataProvider>();
            var settings = sp.GetRequiredService<SpiralloStartupSettings>();
            return new SpiralloApplicationSettingsProvider(vxDataProvider, settings.SpiralloApplication);
        });
        services.AddSingleton<IContractorDataProvider>(sp =>
        {
            var vxDataProvider = sp.GetRequiredService<IVxDataProvider>();
            var settings = sp.GetRequiredService<SpiralloStartupSettings>();
            return new ContractorDataProvider(vxDataProvider, settings.Contractor);
        });

        services.AddSingleton<IPrintingDataProvider>(sp =>
        {
            var vxDataProvider = sp.GetRequiredService<IVxDataProvider>();
            var settings = sp.GetRequiredService<SpiralloStartupSettings>();
            return new PrintingDataProvider(vxDataProvider, settings.Printing);
        });

        services.AddSingleton<IMeasurementDirectoryService>(sp =>
        {
            var appSettingsProvider = sp.GetRequiredService<ISpiralloApplicationSettingsProvider>();
            var logger = sp.GetService<ILogger<MeasurementDirectoryService>>();
            return new MeasurementDirectoryService(appSettingsProvider, logger);
        });

        // API mode is chosen when the startup settings contain a SpiralloApplication section;
        // otherwise an in-memory provider that needs only the measurement directory service is
        // used. In API mode, resolving SpiralloSettings here also runs LoadSettings on the
        // settings provider.
        services.AddSingleton<IModelDataProvider>(sp =>
        {
            IModelDataProvider modelDataProvider;
            var startupSettings = sp.GetService<SpiralloStartupSettings>();
            var isApiMode = startupSettings?.SpiralloApplication is not null;
            if (isApiMode)
            {
                var applicationProvider = sp.GetRequiredService<ISpiralloApplicationSettingsProvider>();
                var projectService = sp.GetRequiredService<IApiProjectService>();
                var sectionService = sp.GetRequiredService<IApiSectionRepositoryService>();
                var observationService = sp.GetRequiredService<IApiObservationRepositoryService>();
                var apiDataService = sp.GetRequiredService<IApiDataService>();
                var logger = sp.GetRequiredService<ILogger<ModelDataProvider>>();
                var measurementDirectoryService = sp.GetRequiredService<IMeasurementDirectoryService>();
                var spiralloSettings = sp.GetRequiredService<SpiralloSettings>();
                var smoothingConfigProvider = sp.GetRequiredService<ISmoothingConfigProvider>();

                modelDataProvider = new ModelDataProvider(
                    applicationProvider,
                    projectService,
                    sectionService,
                    observationService,
                    apiDataService,
                    logger,
                    measurementDirectoryService,
                    spiralloSettings,
                    smoothingConfigProvider);
            }
            else
            {
                modelDataProvider = new InMemoryDataProvider(sp.GetRequiredService<IMeasurementDirectoryService>());
            }
            
            return modelDataProvider;
        });

        // Chooses between the API-backed and in-memory settings provider with the same test as the
        // model data provider.
        services.AddSingleton<ISettingsDataProvider>(sp =>
        {
            ISettingsDataProvider settingsDataProvider;
            var startupSettings = sp.GetService<SpiralloStartupSettings>();
            var isApiMode = startupSettings?.SpiralloApplication is not null;
            if (isApiMode)
            {
                var projectService = sp.GetRequiredService<IApiProjectService>();
                var apiDataService = sp.GetRequiredService<IApiDataService>();
                var logger = sp.GetService<ILogger<ModelSettingsDataProvider>>();
                settingsDataProvider = new ModelSettingsDataProvider(
                    projectService,
                    apiDataService,
                    logger);
            }
            else
            {
                settingsDataProvider = new InMemorySettingsDataProvider();
            }

            return settingsDataProvider;
        });

        // Chooses between the API-backed and in-memory color schemes with the same test as the two
        // providers above.
        services.AddSingleton<IColorSchemesProvider>(sp =>
        {
            IColorSchemesProvider colorSchemesProvider;
            var startupSettings = sp.GetService<SpiralloStartupSettings>();
            var isApiMode = startupSettings?.SpiralloApplication is not null;
            if (isApiMode)
            {
                var applicationProvider = sp.GetRequiredService<ISpiralloApplicationSettingsProvider>();
                var projectService = sp.GetRequiredService<IApiProjectService>();
                var apiDataService = sp.GetRequiredService<IApiDataService>();
                var logger = sp.GetService<ILogger<ModelColorSchemesProvider>>();
                colorSchemesProvider = new ModelColorSchemesProvider(
                    applicationProvider,
                    projectService,
                    apiDataService,
                    logger);
            }
            else
            {
                colorSchemesProvider = new InMemoryColorSchemesProvider();
            }

            return colorSchemesProvider;
        });

        // LoadSettings runs once, at first resolution, and every consumer receives the object
        // returned by that one call.
        services.AddSingleton<SpiralloSettings>(sp =>
        {
            var provider = sp.GetRequiredService<ISettingsDataProvider>();

            return provider.LoadSettings();
        });

        // The color map service receives that same shared settings object.
        services.AddSingleton<IColorMapService>(sp =>
        {
            var settings = sp.GetRequiredService<SpiralloSettings>();
            return new ColorMapService(settings);
        });

        services.AddSingleton<ISkinService, DevExpressSkinService>();

        // View models are transient and wrapped by ViewModelSource.Create, which returns a
        // DevExpress POCO proxy of the view model type; that type is the service type registered.
        // _mainThreadContext is read when the factory runs, after Initialize has set it.
        services.AddTransient(provider =>
        {
            return ViewModelSource.Create(() =>
                new MainViewModel(
                    provider.GetRequiredService<ILogger<MainViewModel>>(),
                    provider.GetRequiredService<IModelDataProvider>(),
                    provider.GetRequiredService<ISettingsDataProvider>(),
                    provider.GetRequiredService<SpiralloSettings>(),
                    provider.GetRequiredService<ISpiralloApplicationSettingsProvider>(),
                    _mainThreadContext,
                    provider.GetRequiredService<IFolderOpener>()
                ));
        });

        // Each resolution creates a new proxied SettingsTabViewModel from the shared singletons.
        services.AddTransient(provider =>
            ViewModelSource.Create(() =>
                new SettingsTabViewModel(
                    provider.GetRequiredService<ILogger<SettingsTabViewModel>>(),
                    provider.GetRequiredService<ISettingsDataProvider>(),
                    provider.GetRequiredService<IMeasurementSettingsProvider>(),
                    provider.GetRequiredService<IColorSchemesProvider>(),
                    provider.GetRequiredService<IOptions<GstreamerRecorderOptions>>(),
                    provider.GetRequiredService<IMulticastInterfaceDetector>(),
                    provider.GetRequiredService<SpiralloSettings>(),
                    provider.GetRequiredService<ISkinService>()
                )));

        services.AddTransient(provider =>
            ViewModelSource.Create(() =>
                new VideoPlayerViewModel(
                    provider.GetRequiredService<ILogger<VideoPlayerViewModel>>(),
                    provider.GetRequiredService<IVideoPlayerFeature>(),
                    provider.GetRequiredService<IDispatcherService>()
                )));

        services.AddTransient(provider =>
            ViewModelSource.Create(() =>
                new VideoTabViewModel(
                    provider.GetRequiredService<ILogger<VideoTabViewModel>>(),
                    provider.GetRequiredService<ITranslation>(),
                    provider.GetRequiredService<IModelDataProvider>(),
                    provider.GetRequiredService<IDispatcherService>(),
                    provider.GetRequiredService<ISpiralloApplicationSettingsProvider>(),
                    provider.GetRequiredService<ISmoothingConfigProvider>()
                )));

        // The MQTT publisher is the only optional dependency here: GetService passes null instead
        // of throwing if it cannot be resolved.
        services.AddTransient(provider =>
            ViewModelSource.Create(() =>
                new RecordingTabViewModel(
                    provider.GetRequiredService<ILogger<RecordingTabViewModel>>(),
                    provider.GetRequiredService<ITranslation>(),
                    provider.GetRequiredService<IMeasurementProcessingFeatureFactory>(),
                    provider.GetRequiredService<ISpiralloRecorderFactory>(),
                    provider.GetRequiredService<IVideoGrabberProvider>(),
                    provider.GetRequiredService<IModelDataProvider>(),
                    provider.GetRequiredService<IWinFormsDialogService>(),
                    provider.GetRequiredService<IMeasurementImportFeature>(),
                    provider.GetRequiredService<IReprocessingEligibilityChecker>(),
                    provider.GetRequiredService<IVideoDurationProvider>(),
                    provider.GetRequiredService<SpiralloSettings>(),
                    provider.GetRequiredService<IMeasurementDirectoryService>(),
                    provider.GetRequiredService<IRecordingStateService>(),
                    provider.GetRequiredService<IMeasurementSettingsProvider>(),
                    provider.GetService<ISpiralloMqttPublisher>()
                )));

        services.AddTransient(provider =>
            ViewModelSource.Create(() =>
                new ReportTabViewModel(
                    provider.GetRequiredService<ILogger<ReportTabViewModel>>(),
                    provider.GetRequiredService<ITranslation>(),
                    provider.GetRequiredService<IWinFormsDialogService>(),
                    provider.GetRequiredService<IMeasurementReportDataProviderFactory>(),
                    provider.GetRequiredService<ISpiralloApplicationSettingsProvider>(),
                    provider.GetRequiredService<IPrintingDataProvider>(),
                    provider.GetRequiredService<IContractorDataProvider>())));

        // The factory and report document are transient, so each request creates a new instance.
        services.AddTransient<IMeasurementReportDataProviderFactory, MeasurementReportDataProviderFactory>();
        services.AddTransient<ISpiralloReportDocument, SpiralloReportDocument>();

        // The logger is optional here; the color map and translation services are required.
        services.AddTransient<Pipe3DViewModel>(provider =>
        {
            var colorMapService = provider.GetRequiredService<IColorMapService>();
            var translation = provider.GetRequiredService<ITranslation>();
            var logger = provider.GetService<ILogger<Pipe3DViewModel>>();
            return new Pipe3DViewModel(colorMapService, translation, logger);
        });

        // All views are transient: each resolution builds a new control.
        services.AddTransient<RecordingTabView>(provider =>
        {
            var translation = provider.GetRequiredService<ITranslation>();
            var licenseProvider = provider.GetRequiredService<IValvaRiaLicenseProvider>();
            var logger = provider.GetService<ILogger<RecordingTabView>>();
            return new RecordingTabView(translation, licenseProvider, logger);
        });
        services.AddTransient<VideoTabView>(provider =>
        {
            var translation = provider.GetRequiredService<ITranslation>();
            var licenseProvider = provider.GetRequiredService<IValvaRiaLicenseProvider>();
            var logger = provider.GetService<ILogger<VideoTabView>>();
            return new VideoTabView(translation, licenseProvider, logger);
        });
        services.AddTransient<ReportTabView>(provider =>
        {
            var translation = provider.GetRequiredService<ITranslation>();
            var logger = provider.GetService<ILogger<ReportTabView>>();
            return new ReportTabView(translation, logger);
        });
        services.AddTransient<SettingsTabView>(provider =>
        {
            var translation = provider.GetRequiredService<ITranslation>();
            var licenseProvider = provider.GetRequiredService<IValvaRiaLicenseProvider>();
            var logger = provider.GetService<ILogger<SettingsTabView>>();
            return new SettingsTabView(translation, licenseProvider, logger);
        });
        services.AddTransient<Pipe3DView>(provider =>
        {
            var translation = provider.GetRequiredService<ITranslation>();
            var logger = provider.GetService<ILogger<Pipe3DView>>();
            return new Pipe3DView(translation, logger);
        });
        // Builds the main window from its view model and the five views; as all are transient,
        // each MainView resolution gets its own tabs and its own MainViewModel.
        services.AddTransient<MainView>(provider =>
        {
            var viewModel = provider.GetRequiredService<MainViewModel>();
            var translation = provider.GetRequiredService<ITranslation>();
            var logger = provider.GetService<ILogger<MainView>>();
            var licenseProvider = provider.GetRequiredService<IValvaRiaLicenseProvider>();
            var recordingTabView = provider.GetRequiredService<RecordingTabView>();
            var videoTabView = provider.GetRequiredService<VideoTabView>();
            var reportTabView = provider.GetRequiredService<ReportTabView>();
            var settingsTabView = provider.GetRequiredService<SettingsTabView>();
            var pipe3DView = provider.GetRequiredService<Pipe3DView>();

            return new MainView(viewModel, translation, logger, licenseProvider,
                recordingTabView, videoTabView, reportTabView, settingsTabView, pipe3DView);
        });

        // Stateful features and services below are singletons shared by all view models for the
        // life of the container.
        services.AddSingleton<IVideoPlayerFeature, VideoPlayerFeature>();
        services.AddSingleton<ITranslation, TranslationService>();
        services.AddSingleton<IValvaRiaLicenseLoader, ValvaRiaLicenseLoader>();
        services.AddSingleton<IValvaRiaLicenseProvider, ValvaRiaLicenseProvider>();
        services.AddSingleton<SpiralloMeasurementProcessingFeature>();
        services.AddSingleton<TofMeasurementProcessingFeature>();
        services.AddSingleton<IMeasurementProcessingFeatureFactory, MeasurementProcessingFeatureFactory>();
        services.AddSingleton<INetworkInterfaceProvider, SystemNetworkInterfaceProvider>();
        services.AddSingleton<IMulticastInterfaceDetector, MulticastInterfaceDetector>();
        services.AddSingleton<IVideoGrabberFactory, VideoGrabberFactory>();
        services.AddSingleton<IVideoGrabberProvider, VideoGrabberProvider>();
        services.AddSingleton<IGstreamerInitializer, GstreamerInitializer>();
        services.AddSingleton<ISpiralloRecorderFactory, SpiralloRecorderFactory>();
        services.AddSingleton<IWinFormsDialogService, WinFormsDialogService>();
        services.AddSingleton<IBusyOverlayService, BusyOverlayService>();
        services.AddSingleton<IDispatcherService>(_ => DevExpress.Utils.MVVM.Services.DispatcherService.Create());
        services.AddSingleton<IMeasurementProcessingOutputValidator, MeasurementProcessingOutputValidator>();
        services.AddSingleton<IMeasurementSettingsProvider, MeasurementSettingsProvider>();
        services.AddSingleton<ISmoothingConfigProvider, SmoothingConfigProvider>();
        // Created on first resolution and disposed with the container.
        services.AddSingleton<LibVLC>(_ => new LibVLC());
        services.AddSingleton<IVideoDurationProvider, VlcVideoDurationProvider>();
        services.AddSingleton<IMeasurementImportFeature, MeasurementImportFeature>();
        services.AddSingleton<IVideoRangeProvider, VideoRangeProvider>();
        services.AddSingleton<IReprocessingEligibilityChecker, ReprocessingEligibilityChecker>();
        services.AddTransient<IVideoIndexFileProviderFactory, VideoIndexFileProviderFactory>();
        // The "Mqtt" section is bound to MqttConfiguration when the device is first resolved; a
        // missing or empty section yields null and throws there.
        services.AddSingleton<TORLATIX.ValvaRiaCOMM_V4.Device_CustomMQTT>(sp =>
        {
            var mqttConfig = sp.GetRequiredService<IConfiguration>().GetSection("Mqtt").Get<TORLATIX.ValvaRiaCOMM_V4.Device_CustomMQTT.MqttConfiguration>()
                ?? throw new InvalidOperationException("Mqtt configuration section is missing or empty.");
            var logger = sp.GetService<ILogger<TORLATIX.ValvaRiaCOMM_V4.Device_CustomMQTT>>();
            return new TORLATIX.ValvaRiaCOMM_V4.Device_CustomMQTT(mqttConfig, logger);
        });
        // Both interfaces forward to the one device singleton, so the message source and the
        // publisher are the same object; a plain AddSingleton<I, Device> would create separate
        // instances.
        services.AddSingleton<TORLATIX.ValvaRiaCOMM_V4.IMessageSource>(sp => sp.GetRequiredService<TORLATIX.ValvaRiaCOMM_V4.Device_CustomMQTT>());
        services.AddSingleton<TORLATIX.ValvaRiaCOMM_V4.IMqttMessagePublisher>(sp => sp.GetRequiredService<TORLATIX.ValvaRiaCOMM_V4.Device_CustomMQTT>());
        services.AddSingleton<ISpiralloMqttHandler, SpiralloMqttHandler>();
        services.AddSingleton<ILaserCalibrationTracker, LaserCalibrationTracker>();
        services.AddSingleton<IMqttMeasurementOrchestrator, MqttMeasurementOrchestrator>();
        services.AddSingleton<ITofDataFileWriter, TofDataFileWriter>();
        services.AddSingleton<IApplicationVersionProvider, ApplicationVersionProvider>();
        services.AddSingleton<ILocalNetworkAddressProvider, LocalNetworkAddressProvider>();
        services.AddSingleton<ISpiralloMqttPublisher, SpiralloMqttPublisher>();

        // From here on, _logger comes from the container's logging setup and no longer from the
        // temporary factory.
        _serviceProvider = services.BuildServiceProvider();
        _logger = _serviceProvider.GetService<ILogger<MainView>>();

        // Not awaited: each task runs synchronously up to its first pending await, including
        // resolving the MQTT handler and its dependencies, and continues later through the
        // WinForms context once messages are pumped. Both methods catch and log their own
        // exceptions, so the discarded tasks never fault.
        _ = InitializeMqttAsync(_serviceProvider);
        _ = PreInitializeGstreamerAsync(_serviceProvider);

        // Resolving SpiralloSettings here runs LoadSettings while the splash is shown; DarkMode
        // chooses which of the two skin strings is passed to the skin service.
        var appSettings = _serviceProvider.GetService<SpiralloSettings>();
        if (appSettings is not null)
        {
            _serviceProvider.GetService<ISkinService>()?.ApplySkin(appSettings.DarkMode ? "WXI | Darkness" : "WXI | Light");
        }

        return true;
    }

    /// <summary>
    /// Reads the startup settings JSON, checks that the application section, both primary keys and
    /// the project path are present, and registers the object as a singleton. Every failure,
    /// whether a missing file, an I/O or JSON error, or a failed check, is thrown, logged, shown as
    /// a localized error and turned into false. For example, a file with a SpiralloApplication
    /// section but no ProjectPrimaryKey deserializes that key as Guid.Empty and is rejected.
    /// </summary>
    private static bool RegisterStartupSettings(ServiceCollection services)
    {
        try
        {
            var startupSettingsPath = SpiralloStartupSettingsLocation.FilePath;

            if (!File.Exists(startupSettingsPath))
            {
                throw new InvalidOperationException("startup settings file is missing.");
            }

            var json = File.ReadAllText(startupSettingsPath);
            // With default JsonSerializer options, property names must match exactly, including
            // case; unmatched properties keep their default values.
            var startupSettings = JsonSerializer.Deserialize<SpiralloStartupSettings>(json);

            if (startupSettings?.SpiralloApplication is null)
            {
                throw new InvalidOperationException("Spiral Laser application settings section is missing in startup settings.");
            }

            if (startupSettings.SpiralloApplication.ProjectPrimaryKey == Guid.Empty)
            {
                throw new InvalidOperationException("ProjectPrimaryKey is missing or empty in startup settings.");
            }
            
            if (startupSettings.SpiralloApplication.PipePrimaryKey == Guid.Empty)
            {
                throw new InvalidOperationException("PipePrimaryKey is missing or empty in startup settings.");
            }
            
            if (string.IsNullOrWhiteSpace(startupSettings.SpiralloApplication.ProjectPath))
            {
                throw new InvalidOperationException("ProjectPath is missing or empty in startup settings.");
            }

            // Registered as an existing instance, so every factory that requests
            // SpiralloStartupSettings receives this object.
            services.AddSingleton(startupSettings);
        }
        catch (Exception ex)
        {

            _logger?.LogError(ex, "Failed to load startup settings from {FilePath}", SpiralloStartupSettingsLocation.FilePath);
            var message = Translation.Msg(
                CLASS_NAME,
                "MsgFailedStartupSettings",
                "Failed to load startup settings. The application will now close.");
            var title = Translation.Msg(
                CLASS_NAME,
                "MsgStartupError",
                "Startup Error");
            ShowMessageBoxSafe(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Waits for the handler's initialization and then resolves the publisher, so its singleton is
    /// created now rather than on first use. Failures, including a missing Mqtt section, are only
    /// logged and the application keeps running.
    /// </summary>
    private static async Task InitializeMqttAsync(IServiceProvider serviceProvider)
    {
        try
        {
            await serviceProvider.GetRequiredService<ISpiralloMqttHandler>().InitializeAsync();
            serviceProvider.GetRequiredService<ISpiralloMqttPublisher>();
        }
        catch (Exception ex)
        {
            _logger?.LogError(ex, "Failed to initialize MQTT handler");
        }
    }

    /// <summary>
    /// Starts GStreamer initialization during startup rather than on first use; a failure is logged
    /// and startup goes on.
    /// </summary>
    private static async Task PreInitializeGstreamerAsync(IServiceProvider serviceProvider)
    {
        try
        {
            await serviceProvider.GetRequiredService<IGstreamerInitializer>().InitializeAsync();
            _logger?.LogInformation("GStreamer pre-initialized at startup");
        }
        catch (Exception ex)
        {
            _logger?.LogError(ex, "Failed to pre-initialize GStreamer at startup");
        }
    }

    /// <summary>
    /// Under CatchException mode the application keeps running after this handler returns.
    /// </summary>
    private static void OnThreadException(object? sender, ThreadExceptionEventArgs e)
    {
        CloseSplashScreen();
        LogAndShowError(e.Exception, "Unhandled UI thread exception");
    }

    private static void OnUnhandledException(object? sender, UnhandledExceptionEventArgs e)
    {
        CloseSplashScreen();
        // ExceptionObject is not always an Exception; a non-exception object is only logged as
        // critical, without a dialog.
        if (e.ExceptionObject is Exception ex)
        {
            LogAndShowError(ex, "Unhandled exception");
        }
        else
        {
            _logger?.LogCritical("Unknown unhandled exception: {Exception}", e.ExceptionObject);
        }
    }

    /// <summary>
    /// Environment.Exit ends the process with code 1 without returning, so the finally block in
    /// Initialize that releases the mutexes and disposes the container does not run on this path.
    /// </summary>
    private static void LogAndShowErrorAndExit(string title, string message)
    {
        _logger?.LogError(message);
        ShowMessageBoxSafe(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        Environment.Exit(1);
    }

    private static void LogAndShowError(Exception ex, string context)
    {
        // Logs with the context as a structured value; the dialog text is the context, a blank
        // line, ex.Message, and a pointer to the logs, under a localized title.
        _logger?.LogError(ex, "{Context}: {Message}", context, ex);
        var message = Translation.Msg(
            CLASS_NAME,
            "MsgApplicationError",
            "Application Error");
        ShowMessageBoxSafe(
            context + "\n\n" + ex.Message + "\n\nSee logs for details.",
            message,
            MessageBoxButtons.OK,
            MessageBoxIcon.Error);
    }

    /// <summary>
    /// Shows a dialog from any thread. Off the UI thread, Send runs the same method on the UI
    /// thread and blocks the caller until the user closes the dialog; there Current matches the
    /// saved context, so the recursion goes only one level. Before Initialize has saved the
    /// context, the dialog is shown on the calling thread.
    /// </summary>
    private static DialogResult ShowMessageBoxSafe(
        string message,
        string caption,
        MessageBoxButtons buttons = MessageBoxButtons.OK,
        MessageBoxIcon icon = MessageBoxIcon.Error)
    {
        if (_mainThreadContext is not null && SynchronizationContext.Current != _mainThreadContext)
        {
            var dialogResult = DialogResult.None;
            _mainThreadContext.Send(_ =>
            {
                dialogResult = ShowMessageBoxSafe(message, caption, buttons, icon);
            }, null);

            return dialogResult;
        }

        // Closes the splash so it does not cover the dialog.
        CloseSplashScreen();

        // An invisible 1x1 topmost form acts as owner so the dialog appears in front even when no
        // main window exists yet; it is disposed when the dialog returns.
        using var dialogHost = new Form
        {
            TopMost = true,
            ShowInTaskbar = false,
            WindowState = FormWindowState.Normal,
            Size = new Size(1, 1),
            StartPosition = FormStartPosition.CenterScreen,
            FormBorderStyle = FormBorderStyle.None,
            Opacity = 0f
        };

        dialogHost.Show();
        return XtraMessageBox.Show(dialogHost, message, caption, buttons, icon);
    }
}

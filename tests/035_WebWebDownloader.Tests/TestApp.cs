using System.Runtime.CompilerServices;
using Avalonia;
using Avalonia.Headless;
using Avalonia.ReactiveUI;
using Web.WebDownloader;
using Web.WebDownloader.Tests;
using Xunit;

[assembly: AvaloniaTestApplication(typeof(TestApp))]
// The downloader keeps its session in static State and a settings singleton: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Web.WebDownloader.Tests;

public static class TestApp
{
    /// <summary>
    /// Settings (ApplicationData) and the log (LocalApplicationData) go to a scratch folder, not the user's home.
    /// </summary>
    [ModuleInitializer]
    internal static void UseScratchHome()
    {
        var home = Path.Combine(Path.GetTempPath(), "webdownloader-tests-home");
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, "config"));
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(home, "data"));
    }

    public static AppBuilder BuildAvaloniaApp() =>
        AppBuilder.Configure<App>().UseReactiveUI().UseHeadless(new AvaloniaHeadlessPlatformOptions());
}

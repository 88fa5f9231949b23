/*
 * Starts the Avalonia desktop app on an STA thread, with platform detection, the Inter font, trace
 * logging and ReactiveUI.
 */
using Avalonia;
using Avalonia.ReactiveUI;

namespace Web.WebDownloader;

internal class Program
{
    [STAThread]
    public static void Main(string[] args) => BuildAvaloniaApp().StartWithClassicDesktopLifetime(args);

    public static AppBuilder BuildAvaloniaApp() =>
        AppBuilder.Configure<App>()
            .UsePlatformDetect()
            .WithInterFont()
            .LogToTrace()
            .UseReactiveUI();
}

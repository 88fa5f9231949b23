/*
 * Holds the app's router and the two navigation commands. Each command pushes a new view model
 * instance. The login command hands the download command to LoginViewModel, so a successful login
 * can navigate on its own.
 */
using ReactiveUI;
using System;
using System.Reactive;
using System.Reflection;
using Web.WebDownloader.Code;

namespace Web.WebDownloader.ViewModels;

public class MainWindowViewModel : ReactiveObject, IScreen
{
    /// <summary>
    /// Appends the executing assembly's version to the window title.
    /// </summary>
    public static string Title => "ValvaRia Web Downloader " + Assembly.GetExecutingAssembly()?.GetName()?.Version;
    public RoutingState Router { get; } = new RoutingState();

    public ReactiveCommand<Unit, IRoutableViewModel> GoToDownloadView { get; }
    public ReactiveCommand<Unit, IRoutableViewModel> GoToLoginView { get; }

    public MainWindowViewModel()
    {
        GoToDownloadView = ReactiveCommand.CreateFromObservable(
            () => Router.Navigate.Execute(new DownloadViewModel(this))
        );
        GoToLoginView = ReactiveCommand.CreateFromObservable(
            () => Router.Navigate.Execute(new LoginViewModel(this, GoToDownloadView))
        );
    }
}

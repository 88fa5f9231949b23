using ReactiveUI;
using Web.WebDownloader.ViewModels;
using Web.WebDownloader.Views;

namespace Web.WebDownloader;

/// <summary>
/// Gives the router's view host the view of each routed view model.
/// </summary>
public class AppViewLocator : IViewLocator
{
    public IViewFor? ResolveView<T>(T? viewModel, string? contract = null) => viewModel switch
    {
        LoginViewModel context => new LoginView { ViewModel = context },
        DownloadViewModel context => new DownloadView { ViewModel = context },
        _ => throw new ArgumentOutOfRangeException(nameof(viewModel))
    };
}

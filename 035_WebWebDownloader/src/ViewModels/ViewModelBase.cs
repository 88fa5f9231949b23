/*
 * Base for routed view models. Each instance gets a random five-character URL segment and a host
 * screen that subclasses assign.
 */
using ReactiveUI;

namespace Web.WebDownloader.ViewModels;

public class ViewModelBase : ReactiveObject, IRoutableViewModel
{
    /// <summary>
    /// Stays null until a subclass constructor assigns it.
    /// </summary>
    protected IScreen HostScreen { set; get; } = null!;
    private readonly string _seed = System.Guid.NewGuid().ToString().Substring(0, 5);

    IScreen IRoutableViewModel.HostScreen => HostScreen;
    string? IRoutableViewModel.UrlPathSegment => _seed;
}

/*
 * Handles the login screen: it enables the button only for a non-blank link, validates the link
 * and signs in as a guest. On success it saves the server base URL, link and project id into the
 * shared State before navigating to the download view. A failed check or login shows an error
 * message instead.
 */
using ReactiveUI;
using System;
using System.Reactive;
using System.Threading.Tasks;
using System.Windows.Input;
using Web.WebDownloader.Code;
using Web.WebDownloader.Service;

namespace Web.WebDownloader.ViewModels;

public class LoginViewModel : ViewModelBase
{
    private readonly ReactiveCommand<Unit, IRoutableViewModel> _navigateToDownload;
    private string _projectDownloadLink = string.Empty;
    private string _projectDownloadLinkError = string.Empty;
    private bool _isLoginButtonEnabled = false;

    public LoginViewModel(IScreen screen, ReactiveCommand<Unit, IRoutableViewModel> navigateToDownload)
    {
        HostScreen = screen;
        LoginCommand = ReactiveCommand.CreateFromTask(Login);
        _navigateToDownload = navigateToDownload;
    }

    public string ProjectDownloadLink
    {
        get => _projectDownloadLink;
        set
        {
            // Runs on every assignment, so the button state follows the text even when the value
            // is unchanged.
            IsLoginButtonEnabled = !string.IsNullOrWhiteSpace(value);
            this.RaiseAndSetIfChanged(ref _projectDownloadLink, value);
        }
    }

    public string ProjectDownloadLinkError
    {
        get => _projectDownloadLinkError;
        set => this.RaiseAndSetIfChanged(ref _projectDownloadLinkError, value);
    }

    public bool IsLoginButtonEnabled
    {
        get => _isLoginButtonEnabled;
        set => this.RaiseAndSetIfChanged(ref _isLoginButtonEnabled, value);
    }

    public ICommand LoginCommand { get; }

    private async Task Login()
    {
        var defaultError = "Invalid project download link. Please check the link and try again.";

        Uri? linkUri;
        // The link is checked locally first and yields the project id and the parsed URI; an
        // invalid link skips the server call.
        Guid? projectId = LoginService.ValidateLink(ProjectDownloadLink, out linkUri);
        if (!projectId.HasValue)
        {
            ProjectDownloadLinkError = defaultError;
            return;
        }

        var loginResult = await LoginService.LoginGuestAsync(ProjectDownloadLink);
        if (loginResult.Success)
        {
            State.ValvaRiaWebUrl = $"{linkUri.Scheme}://{linkUri.Host}:{linkUri.Port}";
            State.ProjectLinkUrl = ProjectDownloadLink;
            State.ProjectId = projectId.Value.ToString();

            // State is set before navigating, because DownloadService builds its API URLs from
            // State.
            _navigateToDownload.Execute();
        }
        else
        {
            // Shows the server's message when it gives one, otherwise the generic text.
            ProjectDownloadLinkError = string.IsNullOrEmpty(loginResult.Message) ?
                defaultError : loginResult.Message;
        }
    }
}

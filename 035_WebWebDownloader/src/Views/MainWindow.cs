/*
 * On activation, takes a project link from a custom-scheme command-line argument or else from the
 * clipboard. It validates the link, signs in as guest, stores the server address, link and project
 * id in shared state, and opens the download view. Any failed step or thrown exception sends the
 * user to the login view instead.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Input.Platform;
using Avalonia.ReactiveUI;
using ReactiveUI;
using Web.WebDownloader.Code;
using Web.WebDownloader.Service;
using Web.WebDownloader.ViewModels;

namespace Web.WebDownloader.Views;

public partial class MainWindow : ReactiveWindow<MainWindowViewModel>
{
    public MainWindow()
    {
        WindowStartupLocation = Avalonia.Controls.WindowStartupLocation.CenterScreen;
        // The view model may be missing when activation fires, and then nothing is attempted.
        this.WhenActivated(async window =>
        {
            if (ViewModel is null)
            {
                return;
            }

            await TryGetProjectLink();
        });
        InitializeComponent();
    }

    private async Task TryGetProjectLink()
    {
        try
        {
            var (argumentLink, includeLightViewer) = GetFromArguments();
            // Once an argument link is present, the clipboard is not consulted, even if that link
            // fails.
            if (!string.IsNullOrEmpty(argumentLink))
            {
                State.IncludeLightViewer = includeLightViewer;
                if (await TryNavigateWithLink(argumentLink))
                {
                    return;
                }
            }
            else
            {
                string? clipboardText = await GetFromClipboard();
                if (await TryNavigateWithLink(clipboardText!))
                {
                    return;
                }
            }

            // Reached when neither source gives a link that both validates and logs in.
            ViewModel!.GoToLoginView.Execute();
        }
        catch (Exception)
        {
            // Exceptions from argument parsing, clipboard access or login also fall back to the
            // login view.
            ViewModel!.GoToLoginView.Execute();
        }
    }

    private async Task<bool> TryNavigateWithLink(string projectUrl)
    {
        Guid? projectId = LoginService.ValidateLink(projectUrl, out var uri);
        if (projectId.HasValue)
        {
            var (isLogged, _) = await LoginService.LoginGuestAsync(projectUrl);
            if (isLogged)
            {
                State.ValvaRiaWebUrl = $"{uri.Scheme}://{uri.Host}:{uri.Port}";
                State.ProjectLinkUrl = projectUrl;
                State.ProjectId = projectId.Value.ToString();
                ViewModel!.GoToDownloadView.Execute();
                return true;
            }
        }

        return false;
    }

    private async Task<string?> GetFromClipboard()
    {
        var topLevel = GetTopLevel(this);
        return await topLevel!.Clipboard!.TryGetTextAsync();
    }

    /// <summary>
    /// Reads projectUrl from the first argument's query only when that argument is an absolute URI
    /// in the expected scheme; includeLightViewer is true only for a value bool.TryParse reads as
    /// true.
    /// </summary>
    private (string link, bool includeLightViewer) GetFromArguments()
    {
        string[] args = Environment.GetCommandLineArgs();
        if (args.Length <= 1)
        {
            return (string.Empty, false);
        }

        string param = args[1];
        if (!Uri.TryCreate(param, UriKind.Absolute, out var uri) || uri.Scheme != "valvaria-webdownloader")
        {
            return (string.Empty, false);
        }

        string query = uri.Query.TrimStart('?');

        // Pairs without '=' are dropped; a repeated key makes ToDictionary throw, which the caller
        // turns into the login fallback.
        var queryParams = query
            .Split('&')
            .Select(p => p.Split('=', 2))
            .Where(p => p.Length == 2)
            .ToDictionary(
                p => Uri.UnescapeDataString(p[0]),
                p => Uri.UnescapeDataString(p[1]));

        string projectUrl = queryParams.TryGetValue("projectUrl", out var url) ? url : string.Empty;
        bool includeLightViewer = queryParams.TryGetValue("includeLightViewer", out var raw) && bool.TryParse(raw, out var parsedBool) && parsedBool;

        return (projectUrl, includeLightViewer);
    }
}

/*
 * Login view control for its view model; activation registers no subscriptions before the markup
 * loads.
 */
using Avalonia.ReactiveUI;
using ReactiveUI;
using Web.WebDownloader.ViewModels;

namespace Web.WebDownloader.Views;

public partial class LoginView : ReactiveUserControl<LoginViewModel>
{
    public LoginView()
    {
        this.WhenActivated(view =>
        {
        });
        InitializeComponent();
    }
}

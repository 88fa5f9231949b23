using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Platform.Storage;
using Avalonia.ReactiveUI;
using ReactiveUI;
using Web.WebDownloader.ViewModels;

namespace Web.WebDownloader.Views
{
    public partial class DownloadView : ReactiveUserControl<DownloadViewModel>
    {
        /// <summary>
        /// Interaction handlers and the parent window are set up only on activation, when the
        /// control has a view model and sits in a visual tree.
        /// </summary>
        public DownloadView()
        {
            this.WhenActivated(async (Action<IDisposable> disposables) =>
            {
                if (ViewModel == null) return;
                // Each registration goes to disposables so the handler is removed on deactivation
                // and is not registered twice when the view is shown again.
                disposables(ViewModel.SelectPathInteraction.RegisterHandler(SelectPathInteractionHandler));
                disposables(ViewModel.OpenFolderInteraction.RegisterHandler(OpenFolderInteractionHandler));
                // ParentWindow stays null when the top level is not a Window.
                ViewModel.ParentWindow = TopLevel.GetTopLevel(this) as Window;
                await ViewModel.GetProjectInfo();
            });
            InitializeComponent();
        }

        /// <summary>
        /// The input is both the picker title and its start folder; the output holds the chosen
        /// folder's URI, or is empty when nothing is picked.
        /// </summary>
        private async Task SelectPathInteractionHandler(IInteractionContext<string, Uri[]> context)
        {
            var topLevel = TopLevel.GetTopLevel(this);
            var startLocation = await topLevel.StorageProvider.TryGetFolderFromPathAsync(context.Input);
            var folders = await topLevel.StorageProvider.OpenFolderPickerAsync(new FolderPickerOpenOptions
            {
                AllowMultiple = false,
                Title = context.Input,
                SuggestedStartLocation = startLocation
            });
            context.SetOutput(folders.Select(folder => folder.Path).ToArray());
        }

        private async Task OpenFolderInteractionHandler(IInteractionContext<string, bool> context)
        {
            var topLevel = TopLevel.GetTopLevel(this);
            var folder = new DirectoryInfo(context.Input);
            await topLevel.Launcher.LaunchDirectoryInfoAsync(folder);
            // The output is true whatever the launcher returns.
            context.SetOutput(true);
        }
    }
}

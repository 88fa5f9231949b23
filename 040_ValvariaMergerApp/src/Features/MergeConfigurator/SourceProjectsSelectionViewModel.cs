/*
 * Builds the list of projects for a merge, shared with its owner through the collection passed in.
 * File paths from the dialog, a drop or the command line, and addresses from the remote connection
 * dialog, all end in AddProject. AddProject loads the project together with its meta database and
 * wraps it in a preview. Which preview is the target is fixed when the preview is made, and
 * SetAsTarget moves the role by replacing previews. HasTarget and HasSources are computed from the
 * list and announced again on every change to it.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using MaterialDesignThemes.Wpf;
using Microsoft.Win32;
using Valvaria.Merger.App.Features.Common;
using Valvaria.Merger.App.Settings.Model;
using Valvaria.Merger.Logging;
using Valvaria.Project;
using Valvaria.Project.Connection;

namespace Valvaria.Merger.App.Features.MergeConfigurator
{
    /// <summary>
    /// Fills the list of projects to merge: from files (dialog, drag and drop, command line) or from a
    /// remote database. The first project added becomes the target unless another is made target.
    /// </summary>
    internal class SourceProjectsSelectionViewModel : ObservableObject
    {
        public const string MetaDatabaseSuffix = "_Meta";
        /// <summary>
        /// Only .db3 files are accepted, and the extension is compared without regard to case.
        /// </summary>
        public static readonly string[] ProjectFileExtensions = { ".db3" };

        private readonly ObservableCollection<ProjectPreviewViewModel> _projects;
        private readonly ProjectMerger _merger;
        private readonly ProjectPreviewViewModel.Factory _projectPreviewFactory;
        private readonly AddRemoteConnectionViewModel.Factory _addRemoteConnectionFactory;
        private readonly Logger _logger = Logger.Get<SourceProjectsSelectionViewModel>();

        public delegate SourceProjectsSelectionViewModel Factory(ObservableCollection<ProjectPreviewViewModel> projects);

        public SourceProjectsSelectionViewModel(ObservableCollection<ProjectPreviewViewModel> projects, ProjectMerger merger,
            ProjectPreviewViewModel.Factory projectPreviewFactory, AddRemoteConnectionViewModel.Factory addRemoteConnectionFactory,
            ICmdSettings cmdSettings)
        {
            _projects = projects;
            _merger = merger;
            _projectPreviewFactory = projectPreviewFactory;
            _addRemoteConnectionFactory = addRemoteConnectionFactory;

            AddProjectFromFileCommand = new RelayCommand(AddProjectFromFile);
            AddProjectFromRemoteDatabaseCommand = new RelayCommand(AddProjectFromRemoteDatabase);
            DropFileCommand = new RelayCommand<string[]>(AddProjectFiles, CanAddProjectFiles);
            RemoveProjectCommand = new RelayCommand<ProjectPreviewViewModel>(RemoveProject);
            SetAsTargetCommand = new RelayCommand<ProjectPreviewViewModel>(SetAsTarget);
            // HasTarget and HasSources have no backing field, so every add, remove or replace of a
            // preview must announce them.
            _projects.CollectionChanged += (s, e) =>
            {
                OnPropertyChanged(nameof(HasTarget));
                OnPropertyChanged(nameof(HasSources));
            };

            // The command line names the target first, then the sources.
            if (!string.IsNullOrEmpty(cmdSettings?.TargetPath))
                AddProjectFiles(new[] { cmdSettings.TargetPath });
            // A null SourcePath makes the comparison false, so nothing is added.
            if (cmdSettings?.SourcePath?.Count > 0)
                AddProjectFiles(cmdSettings.SourcePath.ToArray());
        }

        public ICommand AddProjectFromFileCommand { get; }
        public ICommand AddProjectFromRemoteDatabaseCommand { get; }
        public ICommand DropFileCommand { get; }
        public ICommand RemoveProjectCommand { get; }
        public ICommand SetAsTargetCommand { get; }

        public bool HasTarget => _projects.Any(p => p.IsTarget);
        public bool HasSources => _projects.Any(p => !p.IsTarget);

        /// <summary>
        /// The meta database lies next to the user database, with "_Meta" before the extension (file)
        /// or after the name (SQL Server).
        /// </summary>
        public static IDatabaseAddress GetMetaDatabaseAddress(IDatabaseAddress userDatabase)
        {
            switch (userDatabase)
            {
                case LocalDatabaseAddress local:
                    string path = local.DatabasePath;
                    // For example, C:\Data\Plant.db3 gives C:\Data\Plant_Meta.db3, and a path with
                    // no directory part gives just Plant_Meta.db3.
                    return new LocalDatabaseAddress(local.Type, Path.Combine(Path.GetDirectoryName(path) ?? string.Empty,
                        Path.GetFileNameWithoutExtension(path) + MetaDatabaseSuffix + Path.GetExtension(path)));
                case RemoteDatabaseAddress remote:
                    return new RemoteDatabaseAddress
                    {
                        Type = remote.Type,
                        ServerName = remote.ServerName,
                        ServiceName = remote.ServiceName,
                        DatabaseName = remote.DatabaseName + MetaDatabaseSuffix,
                        Username = remote.Username,
                        Password = remote.Password
                    };
                default:
                    // Any other kind of address is left to GetMetaDatabasePath.
                    return userDatabase.GetMetaDatabasePath();
            }
        }

        private bool CanAddProjectFiles(string[] files)
            => files != null && files.Length > 0 && files.All(f => ProjectFileExtensions.Contains(Path.GetExtension(f), StringComparer.OrdinalIgnoreCase));

        private void AddProjectFromFile()
        {
            var dialog = new OpenFileDialog
            {
                Title = SourceProjectSelectionResourcesTranslations.AddSourceFileText,
                Filter = "SQLite (*.db3)|*.db3",
                Multiselect = true
            };
            // ShowDialog returns a nullable bool, so only an explicit true adds the files.
            if (dialog.ShowDialog() == true)
                AddProjectFiles(dialog.FileNames);
        }

        private void AddProjectFiles(string[] files)
        {
            // The check is repeated here because the dialog and the command line reach this method
            // without going through the command's CanExecute.
            if (!CanAddProjectFiles(files))
                return;
            foreach (var file in files)
                AddProject(new LocalDatabaseAddress(DatabaseType.SQLite, file));
        }

        private async void AddProjectFromRemoteDatabase()
        {
            var result = await DialogHost.Show(_addRemoteConnectionFactory(), "MainDialogHost");
            // Any dialog result that is not an address adds nothing.
            if (result is IDatabaseAddress address)
                AddProject(address);
        }

        /// <summary>
        /// A project already in the list is not added twice; one that cannot be loaded is logged and
        /// left out.
        /// </summary>
        private void AddProject(IDatabaseAddress address)
        {
            // Duplicates are found by FullName, ignoring case.
            if (_projects.Any(p => string.Equals(p.Project.UserDatabase.Address.FullName, address.FullName, StringComparison.OrdinalIgnoreCase)))
                return;
            try
            {
                var project = _merger.LoadProject(address, GetMetaDatabaseAddress(address));
                // HasTarget is read before the add, so the target becomes the first preview added
                // to an empty list, or to a list whose target was removed.
                _projects.Add(_projectPreviewFactory(project, !HasTarget, false));
            }
            catch (Exception ex)
            {
                // A failure to load the project or build its preview is only logged, and the list
                // is left unchanged.
                _logger.Exception($"Loading project {address.FullName}", ex);
            }
        }

        private void RemoveProject(ProjectPreviewViewModel project)
        {
            if (project != null)
                _projects.Remove(project);
        }

        /// <summary>
        /// The target flag is fixed per preview, so the previews are rebuilt with the new choice.
        /// </summary>
        private void SetAsTarget(ProjectPreviewViewModel target)
        {
            if (target == null || target.IsTarget)
                return;
            // Only the old target and the chosen preview are rebuilt. For the list A (target), B,
            // C, choosing C rebuilds A as a source and C as the target and leaves B as it is.
            // Replacing through the indexer raises a collection change, so HasTarget and
            // HasSources update.
            for (int i = 0; i < _projects.Count; i++)
            {
                var item = _projects[i];
                if (item == target || item.IsTarget)
                    _projects[i] = _projectPreviewFactory(item.Project, item == target, false);
            }
        }
    }
}

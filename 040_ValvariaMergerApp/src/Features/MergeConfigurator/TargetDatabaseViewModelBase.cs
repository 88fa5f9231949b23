using CommunityToolkit.Mvvm.ComponentModel;
using Valvaria.Project.Connection;

namespace Valvaria.Merger.App.Features.MergeConfigurator
{
    /// <summary>
    /// Where a new target project goes: its name, folder and database, and whether a project is
    /// already there.
    /// </summary>
    public abstract class TargetDatabaseViewModelBase : ObservableObject
    {
        private string _projectPath;
        private bool _canOverwriteProjectData;

        public abstract IDatabaseAddress GetDatabaseAddress();

        public abstract string ProjectName { get; set; }

        public abstract DatabaseType DatabaseType { get; set; }

        public virtual string ProjectPath
        {
            get => _projectPath;
            set => SetProperty(ref _projectPath, value);
        }

        /// <summary>
        /// The user allowed an existing project at the target to be overwritten.
        /// </summary>
        public bool CanOverwriteProjectData
        {
            get => _canOverwriteProjectData;
            set => SetProperty(ref _canOverwriteProjectData, value);
        }

        public abstract bool ProjectTargetExists { get; }

        public abstract void UpdateProjectTargetExists();
    }
}

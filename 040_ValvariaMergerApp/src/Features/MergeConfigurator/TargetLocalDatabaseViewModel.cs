/*
 * Describes a file database target and checks whether a project already exists there. Setting
 * ProjectName or ProjectPath recomputes ProjectTargetExists from the disk, and that flag raises a
 * change only when its value flips.
 */
using System;
using System.IO;
using Valvaria.Project.Connection;
using Valvaria.Project.Helpers;

namespace Valvaria.Merger.App.Features.MergeConfigurator
{
    /// <summary>
    /// File database target: the project goes to ProjectPath\ProjectName, its database to
    /// ProjectPath\ProjectName\DB\ProjectName.db3.
    /// </summary>
    public class TargetLocalDatabaseViewModel : TargetDatabaseViewModelBase
    {
        public const string DatabaseFileExtension = ".db3";

        private string _projectName;
        private DatabaseType _databaseType;
        private bool _projectTargetExists;

        public delegate TargetLocalDatabaseViewModel Factory(DatabaseType databaseType);

        public TargetLocalDatabaseViewModel(DatabaseType databaseType)
        {
            DatabaseType = databaseType;
            // The path is set before the name, so this first check sees no name and yields false.
            // Setting the empty name afterwards then runs the check again.
            ProjectPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Valvaria_Projects");
            ProjectName = string.Empty;
        }

        public override IDatabaseAddress GetDatabaseAddress()
        {
            return new LocalDatabaseAddress(DatabaseType,
                Path.Combine(ProjectPath ?? string.Empty, ProjectName ?? string.Empty, PathHelpers.DatabaseFolderName, (ProjectName ?? string.Empty) + DatabaseFileExtension));
        }

        public override string ProjectName
        {
            get => _projectName;
            set
            {
                if (SetProperty(ref _projectName, value))
                    UpdateProjectTargetExists();
            }
        }

        public override string ProjectPath
        {
            get => base.ProjectPath;
            set
            {
                // The check runs on every set, even when the path is unchanged, whereas
                // ProjectName checks only on a change.
                base.ProjectPath = value;
                UpdateProjectTargetExists();
            }
        }

        public override DatabaseType DatabaseType
        {
            get => _databaseType;
            set => SetProperty(ref _databaseType, value);
        }

        public override bool ProjectTargetExists => _projectTargetExists;

        /// <summary>
        /// A project exists when its database file is there; without a name there is none.
        /// </summary>
        public override void UpdateProjectTargetExists()
        {
            // A blank name short-circuits the test, so no file lookup is made for a path that
            // lacks a file name.
            bool exists = !string.IsNullOrWhiteSpace(ProjectName) && File.Exists(((LocalDatabaseAddress)GetDatabaseAddress()).DatabasePath);
            SetProperty(ref _projectTargetExists, exists, nameof(ProjectTargetExists));
        }
    }
}

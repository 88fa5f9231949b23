/*
 * Edits the connection details of a target held on a database server and reports whether that
 * target already holds project data. Each call to GetDatabaseAddress builds a fresh address from
 * the current fields, with the password stored as a SecureString. On load and on loss of focus,
 * the address is checked for validity, its provider is asked to test the connection, and records
 * are counted, and ProjectTargetExists is raised from the result.
 */
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using Valvaria.Project.Connection;
using Valvaria.Project.VxProjectBase;
using Valvaria.Project.VxProjectBase.Helpers;
using System.Security;
using System.Windows.Input;

namespace Valvaria.Merger.App.Features.MergeConfigurator
{
    public class TargetRemoteDatabaseViewModel : TargetDatabaseViewModelBase
    {
        private readonly ProjectMerger _merger;
        private string _projectName;
        private string _serverName;
        private string _serviceName;
        private string _username;
        private SecureString _password;
        private string _databaseName;
        private DatabaseType _databaseType;
        private bool _projectTargetExists;

        public delegate TargetRemoteDatabaseViewModel Factory(DatabaseType databaseType);
        public ICommand LostFocusCommand { get; }
        public ICommand LoadedCommand { get; }

        public TargetRemoteDatabaseViewModel(DatabaseType databaseType, ProjectMerger merger)
        {
            LostFocusCommand = new RelayCommand(UpdateProjectTargetExists);
            LoadedCommand = new RelayCommand(UpdateProjectTargetExists);

            _merger = merger;
            DatabaseType = databaseType;
            Password = new SecureString();
            ProjectPath = @"C:\Valvaria_Projects";
            // The chained assignment sets ProjectName first; since DatabaseName is still null
            // then, the setter also copies the empty string into DatabaseName. ServiceName stays
            // null.
            Username = DatabaseName = ServerName = ProjectName = string.Empty;
        }

        public override IDatabaseAddress GetDatabaseAddress()
        {
            return new RemoteDatabaseAddress
            {
                DatabaseName = DatabaseName,
                Password = Password.ToInsecureString(),
                ServerName = ServerName,
                ServiceName = ServiceName,
                Username = Username,
                Type = DatabaseType
            };
        }

        public override string ProjectName
        {
            get => _projectName;
            set
            {
                // DatabaseName follows ProjectName while it is empty or still equal to the old
                // project name. Example: typing Alpha sets both to Alpha; if DatabaseName is then
                // changed to Db1, a later ProjectName of Beta leaves Db1. The check must come
                // before SetProperty, since it compares against the old _projectName.
                if (string.IsNullOrEmpty(DatabaseName) || _projectName == DatabaseName)
                    DatabaseName = value;
                SetProperty(ref _projectName, value);
            }
            
        }

        public string ServerName
        {
            get => _serverName;
            set => SetProperty(ref _serverName, value);
        }

        public string ServiceName
        {
            get => _serviceName;
            set => SetProperty(ref _serviceName, value);
        }

        public string Username
        {
            get => _username;
            set => SetProperty(ref _username, value);
        }

        public SecureString Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }

        public string DatabaseName
        {
            get => _databaseName;
            set => SetProperty(ref _databaseName, value);
        }

        public override DatabaseType DatabaseType
        {
            get => _databaseType;
            set => SetProperty(ref _databaseType, value);
        }
        
        public override bool ProjectTargetExists => _projectTargetExists;

        public override async void UpdateProjectTargetExists()
        {
            // True only when all three steps pass: the address is valid, the connection test
            // succeeds and records are found. The property has no setter, so the change is raised
            // here by name.
            bool result = false;
            if(GetDatabaseAddress().IsValid)
                if (await CheckDatabaseConnection())
                        result = !IsDatabaseEmpty();
            SetProperty(ref _projectTargetExists, result, nameof(ProjectTargetExists));
        }

        private async Task<bool> CheckDatabaseConnection()
        {
            // Looks up the provider for the current address and returns only whether its
            // connection test reported success.
            return (await _merger.FindProvider(GetDatabaseAddress()).TestConnectionAsync(GetDatabaseAddress())).IsSuccess;
        }

        private bool IsDatabaseEmpty()
        {
            // A provider that is not a VxProjectProvider counts as empty, so ProjectTargetExists
            // stays false for it.
            var provider = _merger.FindProvider(GetDatabaseAddress()) as VxProjectProvider;
            return provider is null || provider.RecordCountProvider.GetRecordsCount(GetDatabaseAddress(), true).Count == 0;
        }
    }
}

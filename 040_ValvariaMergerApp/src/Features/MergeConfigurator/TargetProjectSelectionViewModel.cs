/*
 * Lets the user choose where a merge writes its result, either a new project or an existing one,
 * and manages the named presets that describe a target database. Presets are loaded from the
 * settings service, leaving out presets marked as source presets, and can be added through a
 * dialog, saved and deleted. Saving and deleting write the whole preset list back through the
 * settings service on a background task. Swapping the preset's database type replaces its target
 * view model with a local or remote one, but only once the view has reported a change made by the
 * user. The address, project name and path can only be read while the create-new option is
 * selected.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Documents;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using MaterialDesignThemes.Wpf;
using Microsoft.Data.Sqlite;
using System.Windows.Input;
using Valvaria.Merger.App.Features.Common;
using Valvaria.Merger.App.Settings;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Settings;
using Valvaria.Project.Connection;
using System.IO;

namespace Valvaria.Merger.App.Features.MergeConfigurator
{
    internal class TargetProjectSelectionViewModel : ObservableObject
    {
        /// <summary>
        /// Factories that build a preset's TargetDatabaseViewModel; OnSelectedDatabaseTypeChanged
        /// uses the local one for types below VxSql64 and the remote one for VxSql64.
        /// </summary>
        private readonly TargetLocalDatabaseViewModel.Factory _targetLocalDatabaseViewModelFactory;
        private readonly TargetRemoteDatabaseViewModel.Factory _targetRemoteDatabaseViewModelFactory;
        private readonly SettingsService _settingsService;
        /// <summary>
        /// Set by DatabaseChangedCommand. While it is false, changes to the database type never
        /// replace the preset's view model.
        /// </summary>
        private bool _databaseTypeChangedByUser;

        public delegate TargetProjectSelectionViewModel Factory();

        public TargetProjectSelectionViewModel(TargetLocalDatabaseViewModel.Factory targetLocalDatabaseViewModelFactory, TargetRemoteDatabaseViewModel.Factory targetRemoteDatabaseViewModelFactory, SettingsService settingsService)
        {
            _settingsService = settingsService;
            // Defaults to updating an existing project. The two flags are independent properties,
            // so nothing here stops both from being true.
            CreateNewSelected = false;
            UpdateExistingSelected = true;
            _targetLocalDatabaseViewModelFactory = targetLocalDatabaseViewModelFactory;
            _targetRemoteDatabaseViewModelFactory = targetRemoteDatabaseViewModelFactory;

            SavePresetCommand = new RelayCommand(SavePreset);
            DeletePresetCommand = new RelayCommand(DeletePreset);
            AddPresetCommand = new RelayCommand(AddPreset);
            SelectionChangedCommand = new RelayCommand(OnSelectedDatabaseTypeChanged);
            DatabaseChangedCommand = new RelayCommand<bool>(DatabaseTypeChangedByUser);
            DialogClosingCommand = new RelayCommand<bool>(AcceptNewPreset);

            // Sorted by name, so Presets[0], used as the fallback selection below and in
            // AcceptNewPreset and DeletePreset, is the alphabetically first stored preset.
            Presets = new ObservableCollection<PresetViewModel>((settingsService.Get().Presets.Where(x => x.IsSourceDatabasePreset == false).OrderBy(x => x.Name)).ToViewModel());
            if (Presets.Count < 1)
                Presets.Add(AddDefaultPreset(true));
            SelectedPreset = Presets[0];

            DatabaseTypes = new ObservableCollection<DatabaseType>
                {
                    DatabaseType.VxSqLite,
                    DatabaseType.VxSql64
                };

            // Goes through the setter, which calls OnSelectedDatabaseTypeChanged; that call
            // returns at once because _databaseTypeChangedByUser is still false.
            SelectedDatabaseType = DatabaseTypes.First(t => t == DatabaseType.VxSqLite);
        }

        /// <summary>
        /// Precondition: CreateNewSelected must be true, otherwise InvalidOperationException is
        /// thrown; the address comes from the selected preset's target view model.
        /// </summary>
        public IDatabaseAddress GetTargetDatabaseAddress()
        {
            if (CreateNewSelected)
                return SelectedPreset.TargetDatabaseViewModel.GetDatabaseAddress();

            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// CreateNew is checked first, so if both flags are true the result is CreateNew. If
        /// neither is true, it throws.
        /// </summary>
        public MergerTarget GetMergerTargetType()
        {
            if (CreateNewSelected)
                return MergerTarget.CreateNew;

            if (UpdateExistingSelected)
                return MergerTarget.UpdateTarget;

            throw new System.InvalidOperationException();
        }

        public ICommand SavePresetCommand { get; }

        public ICommand DeletePresetCommand { get; }
        
        public ICommand AddPresetCommand { get; }

        public ICommand SelectionChangedCommand { get; }

        public RelayCommand<bool> DatabaseChangedCommand { get; }

        public RelayCommand<bool> DialogClosingCommand { get; }

        public ObservableCollection<DatabaseType> DatabaseTypes { get; }

        public string ProjectName
        {
            get
            {
                if (CreateNewSelected)
                    return SelectedPreset.TargetDatabaseViewModel.ProjectName;
                throw new System.InvalidOperationException();
            }
        }
        
        public string Path
        {
            get
            {
                // Example: a ProjectPath of C:\Valvaria_Projects with a ProjectName of Alpha gives
                // C:\Valvaria_Projects\Alpha. The same create-new precondition applies as for
                // ProjectName.
                if (CreateNewSelected)
                    return System.IO.Path.Combine(SelectedPreset.TargetDatabaseViewModel.ProjectPath, ProjectName);
                throw new System.InvalidOperationException(); }
        }

        public DatabaseType SelectedDatabaseType
        {
            get => _selectedDatabaseType;
            set
            {
                if (SetProperty(ref _selectedDatabaseType, value))
                {
                    OnSelectedDatabaseTypeChanged();
                }
            }
        }

        public ObservableCollection<PresetViewModel> Presets
        {
            get => _presets;
            set => SetProperty(ref _presets, value);
        }

        public PresetViewModel SelectedPreset
        {
            get => _selectedPreset;
            set => SetProperty(ref _selectedPreset, value);
        }

        public bool UpdateExistingSelected
        {
            get => _updateExistingSelected;
            set => SetProperty(ref _updateExistingSelected, value);
        }

        public bool CreateNewSelected
        {
            get => _createNewSelected;
            set => SetProperty(ref _createNewSelected, value);
        }

        private ObservableCollection<PresetViewModel> _presets;
        private PresetViewModel _selectedPreset;
        private ProjectPreviewViewModel _selectedTargetProject;
        private bool _updateExistingSelected;
        private bool _createNewSelected;
        private DatabaseType _selectedDatabaseType;

        public ProjectPreviewViewModel SelectedTargetProject
        {
            get => _selectedTargetProject;
            set => SetProperty(ref _selectedTargetProject, value);
        }

        /// <summary>
        /// The flag decides between the name "Default", used for the first preset, and a blank name
        /// the user fills in through the dialog. Every call creates a new Guid, which SavePreset
        /// and DeletePreset use to find the stored entry.
        /// </summary>
        private PresetViewModel AddDefaultPreset(bool name)
        {
            return new PresetViewModel()
            {
                Name = name ? "Default" : "",
                Id = System.Guid.NewGuid(),
                IsSourceDatabasePreset = false,
                TargetDatabaseViewModel = _targetLocalDatabaseViewModelFactory(SelectedDatabaseType)
            };
        }

        /// <summary>
        /// The new preset becomes the selection but is not added to Presets until AcceptNewPreset
        /// accepts it. Nothing is written to settings here.
        /// </summary>
        private void AddPreset()
        {
            SelectedPreset = AddDefaultPreset(false);
            DialogHost.OpenDialogCommand.Execute(null, null);
        }

        /// <summary>
        /// Upsert by Id: any stored preset with the selected Id is dropped and the current state is
        /// appended. SelectedPreset is read when the task runs, not when the command fires.
        /// </summary>
        private async void SavePreset()
        {
            await Task.Factory.StartNew(() =>
            {
                var settings = _settingsService.Get();
                settings.Presets = new List<Settings.Model.PresetModel>(settings.Presets.Where(x => x.Id != SelectedPreset.Id)) { SelectedPreset.ToModel() };
                _settingsService.Set(settings);
            });

        }

        /// <summary>
        /// Accepting with a blank or whitespace name neither adds the preset nor closes the dialog,
        /// so the user must type a name or cancel. Cancelling goes back to the first preset.
        /// </summary>
        private void AcceptNewPreset(bool accept)
        {
            if (accept)
            {
                if (string.IsNullOrWhiteSpace(SelectedPreset.Name) is false)
                {
                    Presets.Add(SelectedPreset);
                    DialogHost.CloseDialogCommand.Execute(null, null);
                }
            }
            else
            {
                SelectedPreset = Presets[0];
                DialogHost.CloseDialogCommand.Execute(null, null);
            }
        }

        private async void DeletePreset()
        {
            // Refusing to delete the last preset keeps Presets[0] valid for the selection that
            // follows.
            if (Presets.Count < 2)
                return;

            await Task.Factory.StartNew(() =>
            {
                var settings = _settingsService.Get();
                settings.Presets = new List<Settings.Model.PresetModel>(settings.Presets.Where(x => x.Id != SelectedPreset.Id).OrderBy(x => x.Name));
                _settingsService.Set(settings);
            });
            // Runs after the settings write has finished, removing the preset from the bound
            // collection as well.
            Presets.Remove(SelectedPreset);
            SelectedPreset = Presets[0];
        }

        private void DatabaseTypeChangedByUser(bool isChanged)
        {
            _databaseTypeChangedByUser = isChanged;
        }

        private void OnSelectedDatabaseTypeChanged()
        {
            if (SelectedPreset == null || !_databaseTypeChangedByUser)
                return;

            // Reads the type held by the preset's own view model, not SelectedDatabaseType. The
            // comparison relies on the enum's order: values below VxSql64 are treated as local,
            // and values above it leave the view model unchanged.
            DatabaseType type = SelectedPreset.TargetDatabaseViewModel.DatabaseType;
            if (type < DatabaseType.VxSql64)
                SelectedPreset.TargetDatabaseViewModel = _targetLocalDatabaseViewModelFactory(type);
            else if (type == DatabaseType.VxSql64)
                SelectedPreset.TargetDatabaseViewModel = _targetRemoteDatabaseViewModelFactory(type);
        }
    }
}

/*
 * Drives a dialog for choosing, creating, saving, deleting and testing a source-database
 * connection preset, and closes the MaterialDesign DialogHost with the chosen address. Presets are
 * loaded from the settings service, keeping only source-database presets sorted by name, and an
 * unsaved "Default" preset is generated when none exist. Save and delete rewrite the stored preset
 * list on a background task through a Get then Set of the settings. Adding a preset takes two
 * steps: AddPreset creates an unnamed preset and switches the view into naming mode, then the next
 * Ok checks the name, inserts and saves it. Outside naming mode, Ok tests the connection and
 * closes the dialog or shows the error popup.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using MaterialDesignThemes.Wpf;
using Valvaria.Merger.App.Features.MergeConfigurator;
using Valvaria.Merger.App.Settings;
using Valvaria.Merger.App.Settings.Model;
using Valvaria.Merger.Settings;
using Valvaria.Project;
using Valvaria.Project.Connection;

namespace Valvaria.Merger.App.Features.Common;

internal class AddRemoteConnectionViewModel : ObservableObject
{
    public delegate AddRemoteConnectionViewModel Factory();

    /// <summary>
    /// Server type of every generated preset; it is also the only entry offered in DatabaseTypes.
    /// </summary>
    const DatabaseType _defaultServerType = DatabaseType.SqlServer;

    readonly ProjectMerger _merger;

    readonly SettingsService _settingsService;
    readonly TargetRemoteDatabaseViewModel.Factory _targetRemoteDatabaseFactory;

    public ObservableCollection<DatabaseType> DatabaseTypes { get; }

    public ICommand CloseConnectionFailedPopupCommand { get; }

    public ICommand TestConnectionCommand { get; }
    public ICommand OkCommand { get; }
    public ICommand CloseCommand { get; }
    public ICommand SavePresetCommand { get; }
    public ICommand DeletePresetCommand { get; }
    public ICommand AddPresetCommand { get; }
    public ICommand HideErrorCommand { get; }

    /// <summary>
    /// Preset built by AddPreset and held while the name dialog is open; it is null until AddPreset
    /// first runs, and Ok reads its Name.
    /// </summary>
    private PresetViewModel _newPreset;

    /// <summary>
    /// While true, Ok confirms the new preset's name instead of testing the connection.
    /// </summary>
    private bool _showPresetNameDialog;
    public bool ShowPresetNameDialog
    { get => _showPresetNameDialog; set => SetProperty(ref _showPresetNameDialog, value); }

    private bool _isErrorVisible;
    public bool IsErrorVisible
    { get => _isErrorVisible; set => SetProperty(ref _isErrorVisible, value); }

    /// <summary>
    /// Cleared when Ok starts a connection attempt; besides the constructor, only
    /// CloseConnectionFailedPopup sets it back to true.
    /// </summary>
    private bool _isEnabled;
    public bool IsEnabled
    { get => _isEnabled; set => SetProperty(ref _isEnabled, value); }
    private bool _isAddingInProgress;
    public bool IsAddingInProgress
    { get => _isAddingInProgress; set => SetProperty(ref _isAddingInProgress, value); }

    private string _presetNameError;
    public string PresetNameError
    { get => _presetNameError; set => SetProperty(ref _presetNameError, value); }

    private PresetViewModel _selectedPreset;
    public PresetViewModel SelectedPreset
    { get => _selectedPreset; set => SetProperty(ref _selectedPreset, value); }

    private bool _isTestConnectionFailed;
    public bool IsTestConnectionFailed
    { get => _isTestConnectionFailed; set => SetProperty(ref _isTestConnectionFailed, value); }
    private bool _isTestConnectionSuccess;
    public bool IsTestConnectionSuccess
    { get => _isTestConnectionSuccess; set => SetProperty(ref _isTestConnectionSuccess, value); }


    private bool _isTestConnectionProgress;
    public bool IsTestConnectionProgress
    { get => _isTestConnectionProgress; set => SetProperty(ref _isTestConnectionProgress, value); }
    private bool _isConnectionFailedPopupVisible;
    public bool IsConnectionFailedPopupVisible
    { get => _isConnectionFailedPopupVisible; set => SetProperty(ref _isConnectionFailedPopupVisible, value); }

    private string _connectionError;
    public string ConnectionError
    { get => _connectionError; set => SetProperty(ref _connectionError, value); }

    /// <summary>
    /// Hidden while a new preset is being named, shown again once Ok accepts the name.
    /// </summary>
    private bool _isPresetSelectorVisible;
    public bool IsPresetSelectorVisible
    { get => _isPresetSelectorVisible; set => SetProperty(ref _isPresetSelectorVisible, value); }

    /// <summary>
    /// Ok replaces the whole collection to re-sort it, so the setter raises a change notification
    /// for the new instance.
    /// </summary>
    private ObservableCollection<PresetViewModel> _presets;
    public ObservableCollection<PresetViewModel> Presets
    { get => _presets; set => SetProperty(ref _presets, value); }
    public AddRemoteConnectionViewModel(
        ProjectMerger merger,
        SettingsService settingsService,
        TargetRemoteDatabaseViewModel.Factory targetRemoteDatabaseViewModelFactory)
    {
        TestConnectionCommand = new RelayCommand(TestConnection);

        _settingsService = settingsService;
        _targetRemoteDatabaseFactory = targetRemoteDatabaseViewModelFactory;
        DatabaseTypes =
        [
            DatabaseType.SqlServer
        ];

        OkCommand = new RelayCommand(Ok);

        HideErrorCommand = new RelayCommand(() => IsErrorVisible = false);

        CloseConnectionFailedPopupCommand = new RelayCommand(CloseConnectionFailedPopup);

        CloseCommand = new RelayCommand(Close);

        SavePresetCommand = new RelayCommand(SavePreset);

        DeletePresetCommand = new RelayCommand(DeletePreset);

        AddPresetCommand = new RelayCommand(AddPreset);

        IsEnabled = true;
        IsPresetSelectorVisible = true;

        // Non-source presets stay in the stored settings but are not shown here.
        Presets = new ObservableCollection<PresetViewModel>(settingsService.Get().Presets.Where(x => x.IsSourceDatabasePreset).OrderBy(x => x.Name).ToViewModel());
        // Guarantees Presets[0] exists below; the generated default exists only in memory until
        // SavePreset stores it.
        if (Presets.Count < 1)
        {
            Presets.Add(AddDefaultPreset(true));
        }
        SelectedPreset = Presets[0];

        _merger = merger;
    }

    private void CloseConnectionFailedPopup()
    {
        IsConnectionFailedPopupVisible = false;
        IsEnabled = true;
    }

    /// <summary>
    /// SelectedPreset points at the new preset before it is in Presets; it joins Presets only when
    /// Ok accepts a non-blank name.
    /// </summary>
    private void AddPreset()
    {
        _newPreset = AddDefaultPreset(false);
        IsPresetSelectorVisible = false;
        ShowPresetNameDialog = true;
        SelectedPreset = _newPreset;
    }

    /// <summary>
    /// Upserts by Id: any stored preset with the selected Id is dropped and the converted one
    /// appended, so an existing preset is replaced and a new one added, while presets of other
    /// kinds are kept. SelectedPreset is read when the task runs, not when the command fires.
    /// </summary>
    private async void SavePreset()
    {
        await Task.Factory.StartNew(() =>
        {
            var settings = _settingsService.Get();
            settings.Presets =
            [
                .. settings.Presets.Where(x => (x.Id != SelectedPreset.Id)),
                PresetViewModelConverter.ToModel(SelectedPreset),
            ];
            _settingsService.Set(settings);
        });
    }

    /// <summary>
    /// Keeps at least one preset: with a single preset nothing happens. The stored list loses the
    /// selected Id and is sorted by name; the in-memory removal waits for that write. Example: A,
    /// B, C with B selected leaves A, C and selects A.
    /// </summary>
    private async void DeletePreset()
    {
        if (Presets.Count < 2)
        {
            return;
        }

        await Task.Factory.StartNew(() =>
        {
            var settings = _settingsService.Get();
            var list = settings.Presets.Where(x => (x.Id != SelectedPreset.Id)).OrderBy(x => x.Name);
            settings.Presets = [.. list];
            _settingsService.Set(settings);
        });

        Presets.Remove(SelectedPreset);
        SelectedPreset = Presets[0];
    }

    /// <summary>
    /// A true argument names the preset "Default", false leaves the name empty for the user to
    /// type; each call gets a fresh Guid, so SavePreset treats it as a new entry.
    /// </summary>
    private PresetViewModel AddDefaultPreset(bool name)
    {
        return new PresetViewModel
        {
            Name = name ? "Default" : string.Empty,
            Id = Guid.NewGuid(),
            IsSourceDatabasePreset = true,
            TargetDatabaseViewModel = _targetRemoteDatabaseFactory(_defaultServerType),
        };
    }

    /// <summary>
    /// Shows progress for at least 400 ms, asks the merger for the provider matching the selected
    /// preset's address and tests it, then shows success or failure for 3 seconds before clearing
    /// both flags.
    /// </summary>
    private async void TestConnection()
    {
        IsTestConnectionFailed = false;
        IsTestConnectionSuccess = false;
        IsTestConnectionProgress = true;
        await Task.Delay(400);
        var database = SelectedPreset.TargetDatabaseViewModel;

        var testResult = await _merger.FindProvider(database.GetDatabaseAddress())
            .TestConnectionAsync(database.GetDatabaseAddress());
        IsTestConnectionProgress = false;

        if (testResult.IsSuccess)
        {
            IsTestConnectionSuccess = true;
            IsTestConnectionFailed = false;
        }
        else
        {
            IsTestConnectionSuccess = false;
            IsTestConnectionFailed = true;
        }
        await Task.Delay(3000);
        IsTestConnectionFailed = false;
        IsTestConnectionSuccess = false;
    }

    /// <summary>
    /// In naming mode this validates and stores the new preset; otherwise it tests the selected
    /// preset's connection and closes the dialog only on success.
    /// </summary>
    private async void Ok()
    {
        if (ShowPresetNameDialog)
        {
            // A blank or whitespace name leaves the dialog in naming mode and shows the error.
            if (string.IsNullOrWhiteSpace(_newPreset.Name))
            {
                IsErrorVisible = true;
                PresetNameError = "Please provide preset name";
            }
            else
            {
                ShowPresetNameDialog = false;
                IsPresetSelectorVisible = true;
                Presets.Add(_newPreset);
                // SelectedPreset is set after the replacement so the selection is an item of the
                // new collection.
                Presets = new ObservableCollection<PresetViewModel>(Presets.OrderBy(x => x.Name));
                SelectedPreset = _newPreset;
                // Not awaited; the settings write runs in the background after the UI has updated.
                SavePreset();
            }
        }
        else
        {
            IsAddingInProgress = true;
            IsEnabled = false;
            var databaseAddress = SelectedPreset.TargetDatabaseViewModel.GetDatabaseAddress();
            var provider = _merger.FindProvider(databaseAddress);
            var sw = System.Diagnostics.Stopwatch.StartNew();
            var testResult = await provider.TestConnectionAsync(databaseAddress);
            sw.Stop();
            // Pads the attempt to at least one second: a 300 ms test waits another 700 ms, a 1.5 s
            // test waits nothing.
            await Task.Delay(TimeSpan.FromSeconds(1) > sw.Elapsed ? TimeSpan.FromSeconds(1) - sw.Elapsed : TimeSpan.Zero);

            if (testResult.IsSuccess)
            {
                // The address is passed as the dialog's result parameter.
                DialogHost.CloseDialogCommand.Execute(databaseAddress, null);
            }
            else
            {
                // IsEnabled stays false here until the user closes the failure popup.
                ConnectionError = testResult.Error;
                IsConnectionFailedPopupVisible = true;
            }
            IsAddingInProgress = false;
        }
    }

    private void Close()
    {
        // Closes with a null parameter, so no address is returned.
        DialogHost.CloseDialogCommand.Execute(null, null);
    }
}

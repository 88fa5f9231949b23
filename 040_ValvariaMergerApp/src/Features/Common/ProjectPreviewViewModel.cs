/*
 * Backs the preview of one project. The constructor fills the counts with placeholders and starts
 * a background load. That load fetches the template details and project information; for a
 * non-result project it also checks the option matching the project's inspection filtering and
 * shows how many inspections that filtering selects. Checking another option writes the new mode
 * onto the project and recounts; the Custom option first opens a filtering window and stores the
 * user's selection. Two commands open a record-count window and hand the project to the open-in-Vx
 * service.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Valvaria.Merger.App.Features.DatabaseInfo;
using Valvaria.Merger.App.Features.InspectionFiltering;
using Valvaria.Merger.App.Services;
using Valvaria.Merger.Logging;
using Valvaria.Project;
using Valvaria.Project.Model;

namespace Valvaria.Merger.App.Features.Common;

using InspectionFiltering = Valvaria.Project.Model.InspectionFiltering;

internal class ProjectPreviewViewModel : ObservableObject
{
    private readonly DatabaseInfoViewModel.Factory _databaseInfoViewModelFactory;
    private readonly InspectionFilteringViewModel.Factory _inspectionFilteringViewModelFactory;
    private readonly TemplateService _templateService;
    private readonly InspectionFilteringService _inspectionFilteringService;
    private readonly IDispatcherService _dispatcherService;
    private readonly Logger _logger = Logger.Get<ProjectPreviewViewModel>();
    private bool _isLoading;
    private string _shortName;
    private string _schemaVersion;
    private string _totalRecords;
    private string _sectionsRecords;
    private string _lateralsRecords;
    private string _nodesRecords;
    private string _selectedInspections;
    private string _selectedLaterals;
    private string _databaseSize;
    private string _projectType;
    private string _fullProjectPath;
    private string _templateName;
    private string _templateUnits;
    private bool _closeVisible;
    private readonly OpenProjectInVxService _openProjectInVxService;
    private bool _all;
    private bool _mostRecent;
    private bool _mostRecentComplete;
    private bool _custom;
    /// <summary>
    /// Callers pass only the project and the two flags; whatever builds this delegate must supply
    /// the services the constructor also needs.
    /// </summary>
    public delegate ProjectPreviewViewModel Factory(IValvariaProject project, bool isTarget, bool isResult);

    public ProjectPreviewViewModel(IValvariaProject project, bool isTarget, bool isResult,
        TemplateService templateService,
        InspectionFilteringService inspectionFilteringService,
        DatabaseInfoViewModel.Factory databaseInfoViewModelFactory,
        InspectionFilteringViewModel.Factory inspectionFilteringViewModelFactory,
        OpenProjectInVxService openProjectInVxService,
        IDispatcherService dispatcherService)
    {
        Project = project;

        IsTarget = isTarget;
        IsResult = isResult;
        _databaseInfoViewModelFactory = databaseInfoViewModelFactory;
        _inspectionFilteringViewModelFactory = inspectionFilteringViewModelFactory;
        // Every count shows "-" until the background load replaces it.
        SchemaVersion = SectionsRecords = LateralsRecords = NodesRecords = TotalRecords = DatabaseSize = "-";
        _templateService = templateService;


        _openProjectInVxService = openProjectInVxService;
        _dispatcherService = dispatcherService;
        _inspectionFilteringService = inspectionFilteringService;

        OpenRecordCountsCommand = new RelayCommand(OpenRecordCount);
        OpenInVxCommand = new RelayCommand(OpenInVx);
        // IsLoading is raised before the load starts. LoadProjectInfo returns at its first await,
        // so the constructor finishes while loading continues on the thread pool.
        IsLoading = true;
        LoadProjectInfo();
    }

    /// <summary>
    /// async void, so a failed load is logged here rather than passed to the caller.
    /// </summary>
    private async void LoadProjectInfo()
    {
        // Task.Run unwraps the async delegate, so awaiting it waits for LoadProjectDetails to
        // finish and rethrows its exceptions.
        try
        {
            await Task.Run(LoadProjectDetails);
        }
        catch (Exception ex)
        {
            _logger.Exception("Loading project preview", ex);
        }
        finally
        {
            // Cleared here as well, so a failed load does not leave the view stuck in its loading
            // state.
            IsLoading = false;
        }
    }

    public IValvariaProject Project { get; }
    public bool IsTarget { get; }
    public bool IsResult { get; }

    private async Task LoadProjectDetails()
    {
        // Project?. passes a null template id when there is no project; the template name and
        // units are set only after this lookup completes.
        var templateDetails = await Task.Factory.StartNew(() =>
        {
            return _templateService.GetTemplateDetails(Project?.GetTemplateId());
        });

        TemplateName = templateDetails.Name;
        TemplateUnits = templateDetails.Units;

        // Each of these fields becomes null, not "-", if no project information comes back.
        var projectInfo = Project?.GetProjectInformation();
        ShortName = projectInfo?.ShortName;
        ProjectType = projectInfo?.ProjectType;
        FullProjectPath = projectInfo?.FullName;
        SchemaVersion = projectInfo?.SchemaVersion;
        SectionsRecords = projectInfo?.SectionsCount;
        LateralsRecords = projectInfo?.LateralsCount;
        NodesRecords = projectInfo?.NodesCount;
        TotalRecords = projectInfo?.TotalRecordsCount;
        DatabaseSize = projectInfo?.DatabaseSize;
        // A result project keeps no filtering choice: no option is checked and the
        // selected-inspection text is left unset.
        if (!IsResult)
        {
            switch (Project.InspectionsFiltering.InspectionFiltering)
            {
                case InspectionFiltering.All:
                    // Writes the backing field rather than All, so the setter's
                    // ChangeInspectionFiltering does not run during the load; the change is raised
                    // by hand once the count is shown. The other three cases follow the same
                    // pattern, and a value not listed checks no option.
                    _all = true;
                    await UpdateSelectedInspectionsCount();
                    OnPropertyChanged(nameof(All));
                    break;
                case InspectionFiltering.MostRecent:
                    _mostRecent = true;
                    await UpdateSelectedInspectionsCount();
                    OnPropertyChanged(nameof(MostRecent));
                    break;
                case InspectionFiltering.MostRecentComplete:
                    _mostRecentComplete = true;
                    await UpdateSelectedInspectionsCount();
                    OnPropertyChanged(nameof(MostRecentComplete));
                    break;
                case InspectionFiltering.Custom:
                    _custom = true;
                    await UpdateSelectedInspectionsCount();
                    OnPropertyChanged(nameof(Custom));
                    break;
            }
        }

        IsLoading = false;
    }
        
    private async Task UpdateSelectedInspectionsCount()
    {
        // A null count from the service is shown as 0, placed after the translated label and a
        // colon.
        var inspectionsCount = await Task.Run(async () => 
            await _inspectionFilteringService.GetInspectionCountAsync(Project.UserDatabase, Project.InspectionsFiltering) ?? 0);
        SelectedInspectionsCountStr = $"{CommonResourcesTranslations.MergeSelectedInspectionsText}: {inspectionsCount}";
    }

    public ICommand OpenRecordCountsCommand { get; }
    public ICommand OpenInVxCommand { get; }

public bool IsLoading
{
    get => _isLoading;
    set => SetProperty(ref _isLoading, value);
}

public string ShortName
{
    get => _shortName;
    set => SetProperty(ref _shortName, value);
}

public string SchemaVersion
{
    get => _schemaVersion;
    set => SetProperty(ref _schemaVersion, value);
}

public string TotalRecords
{
    get => _totalRecords;
    set => SetProperty(ref _totalRecords, value);
}

public string SectionsRecords
{
    get => _sectionsRecords;
    set => SetProperty(ref _sectionsRecords, value);
}

public string LateralsRecords
{
    get => _lateralsRecords;
    set => SetProperty(ref _lateralsRecords, value);
}

public string NodesRecords
{
    get => _nodesRecords;
    set => SetProperty(ref _nodesRecords, value);
}

/// <summary>
/// Backed by _selectedInspections; both the initial load and every filtering change write it.
/// </summary>
public string SelectedInspectionsCountStr
{
    get => _selectedInspections;
    set => SetProperty(ref _selectedInspections, value);
}

public string SelectedLaterals
{
    get => _selectedLaterals;
    set => SetProperty(ref _selectedLaterals, value);
}

public string DatabaseSize
{
    get => _databaseSize;
    set => SetProperty(ref _databaseSize, value);
}

public string ProjectType
{
    get => _projectType;
    set => SetProperty(ref _projectType, value);
}

public string FullProjectPath
{
    get => _fullProjectPath;
    set => SetProperty(ref _fullProjectPath, value);
}

public string TemplateName
{
    get => _templateName;
    set => SetProperty(ref _templateName, value);
}

public string TemplateUnits
{
    get => _templateUnits;
    set => SetProperty(ref _templateUnits, value);
}

public bool CloseVisible
{
    get => _closeVisible;
    set => SetProperty(ref _closeVisible, value);
}

/// <summary>
/// Opens a new, non-modal record-count window owned by the main window, with a fresh view model for
/// this project on each call.
/// </summary>
private void OpenRecordCount()
{
    var viewModel = _databaseInfoViewModelFactory(Project);
    var window = new DatabaseInfoWindow()
    {
        Owner = Application.Current.MainWindow,
        DataContext = viewModel
    };
    window.Show();
}

/// <summary>
/// Runs from the option setters. It stores the new mode on the project and, for Custom, waits for
/// the user's selection before recounting, so the count matches the mode just chosen.
/// </summary>
private async void ChangeInspectionFiltering(InspectionFiltering filtering)
{
    IsLoading = true;

    // InspectionsFiltering is changed in place, so anything holding the same project object sees
    // the new mode.
    Project.InspectionsFiltering.InspectionFiltering = filtering;

    if (filtering == InspectionFiltering.Custom)
    {
        await GetCustomInspectionsAsync();
    }

    var inspectionsCount = await Task.Run(async () => 
        await _inspectionFilteringService.GetInspectionCountAsync(Project.UserDatabase, Project.InspectionsFiltering) ?? 0);

    SelectedInspectionsCountStr = $"{CommonResourcesTranslations.MergeSelectedInspectionsText}: {inspectionsCount}";

    IsLoading = false;
}

/// <summary>
/// Loads the inspections on the thread pool, preselects the project's current selection, and shows
/// the window without blocking. It then awaits GetSelectedInspections and stores the normalized
/// result on the project.
/// </summary>
private async Task GetCustomInspectionsAsync()
{
    var inspectionsFilterWindow = new InspectionFilteringWindow() { Owner = Application.Current.MainWindow };
    var inspectionsFilterViewModel = _inspectionFilteringViewModelFactory(Project);
    inspectionsFilterWindow.DataContext = inspectionsFilterViewModel;

    await Task.Run(async () => { await inspectionsFilterViewModel.LoadInspectionsAsync(); });

    // The ?. passes null when the project has no filtering object.
    inspectionsFilterViewModel.SetFilteredInspections(Project.InspectionsFiltering?.SelectedInspections);

    inspectionsFilterWindow.Show();

    Project.InspectionsFiltering.SelectedInspections =
        GetFilteredInspections(await inspectionsFilterViewModel.GetSelectedInspections());
}

/// <summary>
/// Makes sure both the NODINSP and SECINSP keys exist, turning a missing key or an empty array into
/// null and leaving other keys alone. It changes and returns the same dictionary. Example: {
/// SECINSP: [] } becomes { SECINSP: null, NODINSP: null }.
/// </summary>
private Dictionary<string, Guid[]> GetFilteredInspections(Dictionary<string, Guid[]> inspections)
{
    if (!inspections.ContainsKey("NODINSP"))
    {
        inspections.Add("NODINSP", null);
    }
    else if (inspections["NODINSP"] != null && inspections["NODINSP"].Length == 0)
    {
        inspections["NODINSP"] = null;
    }

    if (!inspections.ContainsKey("SECINSP"))
    {
        inspections.Add("SECINSP", null);
    }
    else if (inspections["SECINSP"] != null && inspections["SECINSP"].Length == 0)
    {
        inspections["SECINSP"] = null;
    }

    return inspections;
}

/// <summary>
/// The task is not awaited, so the command returns at once while the project opens on the thread
/// pool.
/// </summary>
public void OpenInVx()
{
    Task.Run(() => _openProjectInVxService.OpenProject(Project));
}

/// <summary>
/// Setting true calls ChangeInspectionFiltering even when the option is already checked, so
/// selecting it again recounts; setting false only updates the field. ChangeInspectionFiltering
/// runs up to its first await before SetProperty, so IsLoading is already true when the check mark
/// changes.
/// </summary>
public bool All
{
    get => _all;
    set
    {
        if (value)
            ChangeInspectionFiltering(InspectionFiltering.All);

        SetProperty(ref _all, value);
    }
}

/// <summary>
/// Same pattern as All, using the MostRecent mode.
/// </summary>
public bool MostRecent
{
    get => _mostRecent;
    set
    {
        if (value)
            ChangeInspectionFiltering(InspectionFiltering.MostRecent);
        SetProperty(ref _mostRecent, value);
    }
}

public bool MostRecentComplete
{
    get => _mostRecentComplete;
    set
    {
        if (value)
            ChangeInspectionFiltering(InspectionFiltering.MostRecentComplete);
        SetProperty(ref _mostRecentComplete, value);
    }
}

/// <summary>
/// Choosing Custom opens the filtering window through GetCustomInspectionsAsync before the count is
/// refreshed, and choosing it again opens the window again.
/// </summary>
public bool Custom
{
    get => _custom;
    set
    {
        if (value)
            ChangeInspectionFiltering(InspectionFiltering.Custom);
        SetProperty(ref _custom, value);
    }
}
}

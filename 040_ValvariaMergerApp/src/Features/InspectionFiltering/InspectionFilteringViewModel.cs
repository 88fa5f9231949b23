/*
 * Lets the user tick which inspections of one project to keep and returns the choice as arrays of
 * inspection keys per table. LoadInspectionsAsync must run first, because it fills the
 * key-to-table map and the parent groups that SetFilteredInspections walks to restore an earlier
 * choice. Each inspection item reports ticks and unticks through AddSelected and RemoveSelected,
 * which keep _selected current. Close turns that state into the single result of
 * GetSelectedInspections.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Valvaria.Merger.App.Features.Common;
using Valvaria.Merger.App.Services;
using Valvaria.Project;

namespace Valvaria.Merger.App.Features.InspectionFiltering;

/// <summary>
/// The custom inspection filter of one project: its inspections grouped by section or node, paged,
/// with the checked ones collected per table. GetSelectedInspections waits for Ok or Cancel; Cancel
/// gives back the selection the window was opened with.
/// </summary>
internal class InspectionFilteringViewModel : ObservableObject
{
    public delegate InspectionFilteringViewModel Factory(IValvariaProject project);

    private readonly IValvariaProject _project;
    private readonly InspectionFilteringService _inspectionFilteringService;
    private readonly Dictionary<string, HashSet<Guid>> _selected = new();
    private readonly TaskCompletionSource<Dictionary<string, Guid[]>> _result = new();
    private Dictionary<string, Guid[]> _initialSelection = new();
    private List<ParentItemViewModel> _parents = new();
    private bool _selectAll;
    private bool _expandAll;

    public InspectionFilteringViewModel(IValvariaProject project, InspectionFilteringService inspectionFilteringService)
    {
        _project = project;
        _inspectionFilteringService = inspectionFilteringService;
        // The lambda reads _parents only when paging asks for data, so the list built later in
        // LoadInspectionsAsync is the one that gets paged.
        Pagination = new InspectionFilteringPagination(() => Task.FromResult(_parents));
        OkCommand = new RelayCommand(() => Close(true));
        CancelCommand = new RelayCommand(() => Close(false));
    }

    public InspectionFilteringPagination Pagination { get; }
    public ICommand OkCommand { get; }
    public ICommand CancelCommand { get; }

    /// <summary>
    /// Raised once Ok or Cancel was chosen, so the window can close.
    /// </summary>
    public event EventHandler CloseRequested;

    public bool SelectAll
    {
        get => _selectAll;
        set
        {
            if (SetProperty(ref _selectAll, value))
                _parents.ForEach(p => p.SelectInspections(value));
        }
    }

    public bool ExpandAll
    {
        get => _expandAll;
        set
        {
            if (SetProperty(ref _expandAll, value))
                _parents.ForEach(p => p.Expanded = value);
        }
    }

    public async Task LoadInspectionsAsync()
    {
        var inspections = await _inspectionFilteringService.GetInspectionsAsync(_project.UserDatabase);
        foreach (var inspection in inspections)
            _tables[inspection.INS_PK] = inspection.SourceTable;
        // Grouping by table and parent key together keeps a section and a node with the same
        // parent key apart. Each group's first inspection is handed to its parent view model.
        _parents = inspections
            .GroupBy(i => (i.SourceTable, i.Parent_PK))
            .Select(g => new ParentItemViewModel(g.Key.Parent_PK, g.First(),
                g.Select(i => new InspectionFilteringItemViewModel(i, AddSelected, RemoveSelected)).ToList()))
            .ToList();
        await Pagination.LoadDataAsync();
    }

    /// <summary>
    /// Checks the given inspections without running the selection callbacks, then records them.
    /// </summary>
    public void SetFilteredInspections(Dictionary<string, Guid[]> selectedInspections)
    {
        // A null selection counts as empty, and this copy is what Cancel returns.
        _initialSelection = selectedInspections?.ToDictionary(p => p.Key, p => p.Value) ?? new();
        _selected.Clear();
        foreach (var parent in _parents)
        {
            foreach (var inspection in parent.Inspections)
            {
                var table = _tables.GetValueOrDefault(inspection.InsPrimaryKey);
                // An inspection is ticked only when its table is known and that table's array is
                // not null and holds its key.
                bool isChecked = table != null && _initialSelection.TryGetValue(table, out var keys) && keys != null && keys.Contains(inspection.InsPrimaryKey);
                inspection.SetCheckedState(InsCheckState.SetIsCheckedOnly, isChecked);
                if (isChecked)
                    AddSelected(inspection.InsPrimaryKey, table);
            }
        }
    }

    public Task<Dictionary<string, Guid[]>> GetSelectedInspections() => _result.Task;

    /// <summary>
    /// The table (NODINSP or SECINSP) of each loaded inspection.
    /// </summary>
    private readonly Dictionary<Guid, string> _tables = new();

    private void AddSelected(Guid key, string table)
    {
        if (!_selected.TryGetValue(table, out var keys))
            _selected[table] = keys = new HashSet<Guid>();
        keys.Add(key);
    }

    private void RemoveSelected(Guid key, string table)
    {
        // Removing a key from a table that was never seen does nothing.
        if (_selected.TryGetValue(table, out var keys))
            keys.Remove(key);
    }

    private void Close(bool accept)
    {
        // Ok snapshots the current sets, so a table whose ticks were all removed still appears,
        // with an empty array.
        var result = accept
            ? _selected.ToDictionary(p => p.Key, p => p.Value.ToArray())
            : _initialSelection;
        // TrySetResult keeps the first answer. A later Close, such as the Cancel the window runs
        // while closing after Ok, does not replace it, though CloseRequested is raised again.
        _result.TrySetResult(result);
        CloseRequested?.Invoke(this, EventArgs.Empty);
    }
}

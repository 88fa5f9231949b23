/*
 * Represents one parent row in inspection filtering, a section or a node, together with its list
 * of inspection items. Header strings depend on whether the source table is "SECINSP": section
 * rows show the parent key plus downstream and upstream node keys, other rows only the node key.
 * It can toggle its own expansion and select, clear or check all of its child inspections.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Valvaria.Project.Model;

namespace Valvaria.Merger.App.Features.InspectionFiltering;

public class ParentItemViewModel : ObservableObject
{
    public List<InspectionFilteringItemViewModel> Inspections { get; private set; }

    public string InspectionCount
    {
        // A null list shows a count of 0 rather than failing; five items give "Inspections: 5" in
        // English.
        get => Inspections is null ? $"{InspectionsFilteringWindowTranslations.InspectionsCountText}: 0" : $"{InspectionsFilteringWindowTranslations.InspectionsCountText}: {Inspections.Count}";
    }

    private Guid _key;
    private string _parentKey;
    private string _sourceTable;
    private string _downStreamNodeKey;
    private string _upStreamNodeKey;

    public string ParentHeader
    {
        // Any source table other than "SECINSP" is labelled as a node.
        get => _sourceTable == "SECINSP" ? $"{InspectionsFilteringWindowTranslations.SectionHeader}: {_parentKey}" : $"{InspectionsFilteringWindowTranslations.NodeHeader}: {_parentKey}";
    }
    public string ParentHeaderPart2
    {
        // Empty for node rows, so only section rows show node keys.
        get => _sourceTable == "SECINSP" ? $"{InspectionsFilteringWindowTranslations.DownStreamNodeHeader}: {_downStreamNodeKey}" : string.Empty;
    }
    public string ParentHeaderPart3
    {
        get => _sourceTable == "SECINSP" ? $"{InspectionsFilteringWindowTranslations.UpStreamNodeHeader}: {_upStreamNodeKey}" : string.Empty;
    }

    private bool _expanded;
    public bool Expanded
    {
        get => _expanded; set => SetProperty(ref _expanded, value);
    }

    public ICommand ExpandCommand { get; }

    public ParentItemViewModel(Guid key, InspectionsFilteringItemModel model, List<InspectionFilteringItemViewModel> items)
    {
        _key = key;
        _sourceTable = model.SourceTable;
        _parentKey = model.Parent_Key;
        _downStreamNodeKey = model.DownstreamNode_KEY;
        _upStreamNodeKey = model.UpstreamNode_KEY;
        Inspections = items;
        ExpandCommand = new RelayCommand(Expand);
    }

    private void Expand()
    {
        Expanded = !_expanded;
    }

    /// <summary>
    /// Sets each child's checked state through the mode that also raises its property-changed
    /// notification.
    /// </summary>
    public void SelectInspections(bool selectAll)
    {
        Inspections.ForEach(ins => ins.SetCheckedState(InsCheckState.SetIsCheckedAndRaisePropertyChanged, selectAll));
    }

    /// <summary>
    /// True for an empty list, since All finds no unchecked item.
    /// </summary>
    public bool AreInspectionsSelected() => Inspections.All(i => i.IsChecked);
}

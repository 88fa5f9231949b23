/*
 * Observable record of a saved connection preset: a name, an id, the target database settings, and
 * a flag for whether it belongs to a source database. Every setter goes through SetProperty, which
 * raises a change only when the value differs.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using Valvaria.Merger.App.Features.MergeConfigurator;

namespace Valvaria.Merger.App.Features.Common;

public class PresetViewModel : ObservableObject
{
    private TargetDatabaseViewModelBase _targetDatabaseViewModel;
    private string _name;
    private Guid _id;
    private bool _isSourceDatabasePreset;

    public TargetDatabaseViewModelBase TargetDatabaseViewModel
    {
        get => _targetDatabaseViewModel;
        set => SetProperty(ref _targetDatabaseViewModel, value);
    }

    public string Name
    {
        get => _name;
        set => SetProperty(ref _name, value);
    }

    public Guid Id
    {
        get => _id;
        set => SetProperty(ref _id, value);
    }

    /// <summary>
    /// Returning Name lets lists and combo boxes show the preset by its name.
    /// </summary>
    public override string ToString()
    {
        return Name;
    }

    public bool IsSourceDatabasePreset
    {
        get => _isSourceDatabasePreset;
        set => SetProperty(ref _isSourceDatabasePreset, value);
    }
}

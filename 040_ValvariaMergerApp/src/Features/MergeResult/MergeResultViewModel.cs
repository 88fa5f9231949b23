/*
 * Builds the summary shown after a merge. It holds one preview for the result project and a list
 * that starts with the configured target project followed by each source project. Previews come
 * from an injected factory whose two boolean arguments are (false, true) for the result, (true,
 * false) for the target and (false, false) for sources. GoBack returns to the start screen, and
 * ShowMergeLog opens a log window over the merge's log context.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

using Valvaria.Merger.App.Features.Common;
using Valvaria.Merger.App.Features.LogViewer;
using Valvaria.Merger.App.Helpers;
using Valvaria.Merger.App.Navigation;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Project;

namespace Valvaria.Merger.App.Features.MergeResult;

internal class MergeResultViewModel : ObservableObject
{
    private ProjectPreviewViewModel _resultProject;
    private readonly ProjectPreviewViewModel.Factory _projectPreviewFactory;
    private readonly MergerNavigationService _mergerNavigationService;
    private readonly LogsViewerViewModel.Factory _logsViewerFactory;
    private readonly LogContext _mergeLogContext;
    private ObservableCollection<ProjectPreviewViewModel> _sourceProjects;

    /// <summary>
    /// Callers pass the configuration, the merged project and the log context; navigation and the
    /// two factories are not part of this signature.
    /// </summary>
    public delegate MergeResultViewModel Factory(MergerConfiguration configuration, IValvariaProject resultProject,
        LogContext mergeLogContext);

    public MergeResultViewModel( MergerConfiguration configuration, IValvariaProject resultProject,
        LogContext mergeLogContext,  MergerNavigationService mergerNavigationService, LogsViewerViewModel.Factory logsViewerFactory,
        ProjectPreviewViewModel.Factory projectPreviewFactory )
    {
        _mergeLogContext = mergeLogContext;
        _mergerNavigationService = mergerNavigationService;
        GoBackCommand = new RelayCommand( GoBack );
        ShowMergeLogCommand = new RelayCommand( ShowMergeLog );

        _projectPreviewFactory = projectPreviewFactory;
        _logsViewerFactory = logsViewerFactory;
        ResultProject = _projectPreviewFactory.Invoke( resultProject, false, true );
        // The target is added first, so index 0 is always the target and the sources follow in
        // configuration order; two sources give a list of three.
        SourceProjects = new ObservableCollection<ProjectPreviewViewModel>
                         {
                             _projectPreviewFactory.Invoke( configuration.TargetProject, true, false )
                         };
        foreach ( var source in configuration.SourceProjects )
            SourceProjects.Add( _projectPreviewFactory.Invoke( source, false, false ) );
    }

    public ObservableCollection<ProjectPreviewViewModel> SourceProjects
    {
        get => _sourceProjects;
        set => SetProperty( ref _sourceProjects, value );
    }

    public ProjectPreviewViewModel ResultProject
    {
        get => _resultProject;
        set => SetProperty( ref _resultProject, value );
    }

    public ICommand GoBackCommand { get; }

    private void GoBack()
    {
        _mergerNavigationService.GoToStart();
    }

    public ICommand ShowMergeLogCommand { get; }

    /// <summary>
    /// Each click builds a fresh viewer over the same log context, so the merge log stays readable
    /// after the progress screen disposed its own viewer. The viewer is disposed only once the
    /// window's Show task completes.
    /// </summary>
    private async void ShowMergeLog()
    {
        using ( var logViewerViewModel = _logsViewerFactory.Invoke( _mergeLogContext ) )
        {
            await new LogsViewerWindow().Show( logViewerViewModel );
        }
    }
}

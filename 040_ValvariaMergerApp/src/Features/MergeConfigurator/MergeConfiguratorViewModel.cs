/*
 * Drives the merge configuration screen: it owns the list of project previews, holds the source,
 * target and options sub-view models, and turns their state into a merger configuration when the
 * merge command runs. MergeProjects saves the options in the background and asks before
 * overwriting an existing target. It then takes the preview flagged as target as the main project
 * and the rest as sources, assembles validators, pre- and post-merge actions and custom
 * strategies, and opens the progress view, where the merge is started. Only MergerException is
 * turned into an error dialog.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using MaterialDesignThemes.Wpf;
using Valvaria.Merger.App.Features.Common;
using Valvaria.Merger.App.Features.MergeConfigurator.Options;
using Valvaria.Merger.App.Features.ValidationErrorsHandler;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Valvaria.Merger.App.Database;
using Valvaria.Merger.App.Features.MergeProgress;
using Valvaria.Merger.ProjectPreMerge;
using Valvaria.Merger.ProjectPostMerge;
using Valvaria.Merger.ProjectValidators;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Project;
using Valvaria.Project.Connection;
using Valvaria.Project.Helpers;
using Valvaria.Project.Tables.Constants.Common;
using Valvaria.Merger.Helper;
using TORLATIX.Core;
using Valvaria.Merger.ProjectValidationSolving;
using Valvaria.Merger.ProjectPreValidate;
using Valvaria.Merger.App.Navigation;
using static TORLATIX.Core.Translation;

namespace Valvaria.Merger.App.Features.MergeConfigurator;

class MergeConfiguratorViewModel : ObservableObject
{
    private const string CLASS_NAME = "Valvaria.Merger.App.Features.MergeConfigurator.MergeConfiguratorViewModel";

    private readonly string TargetProjectExistsWarningText = Txt(CLASS_NAME, nameof(TargetProjectExistsWarningText), "Target project exists! Do you want to overwrite it?");
    private readonly string TargetProjectExistsWarningCaption = Txt(CLASS_NAME, nameof(TargetProjectExistsWarningCaption), "Warning");

    private readonly ProjectPreviewViewModel.Factory _projectPreviewFactory;
    private readonly MergeProgressViewModel.Factory _mergeProgressViewModelFactory;
    private readonly ProjectMerger _merger;
    private readonly MergerNavigationService _navigation;

    /// <summary>
    /// The source selection view model receives this same instance in the constructor, and
    /// MergeProjects reads both the target and the source projects from it.
    /// </summary>
    public ObservableCollection<ProjectPreviewViewModel> ProjectsToMerge { get; } = new();

    public MergeConfiguratorViewModel(
                ProjectPreviewViewModel.Factory projectPreviewFactory, 
                SourceProjectsSelectionViewModel.Factory sourceProjectSelectionFactory,
                TargetProjectSelectionViewModel.Factory targetProjectSelectionFactory,
                OptionsViewModel.Factory optionsViewModelFactory,
                MergeProgressViewModel.Factory mergeProgressViewModelFactory,
                ProjectMerger merger,
                MergerNavigationService navigation)
    {
        _projectPreviewFactory = projectPreviewFactory;
        _mergeProgressViewModelFactory = mergeProgressViewModelFactory;
        _merger = merger;
        _navigation = navigation;

        MergeProjectsCommand = new RelayCommand(MergeProjects);
        SourceProjectSelection = sourceProjectSelectionFactory(ProjectsToMerge);
        TargetProjectSelection = targetProjectSelectionFactory();
        Options = optionsViewModelFactory();
    }

    public SourceProjectsSelectionViewModel SourceProjectSelection { get; }
    public TargetProjectSelectionViewModel TargetProjectSelection { get; }
    public OptionsViewModel Options { get; }
    public ICommand MergeProjectsCommand { get; }


    private void MergeProjects()
    {
        // Saving runs on the thread pool and is not awaited, so it happens even if the user
        // cancels below, and any exception it throws is not seen here.
        Task.Run(() => { Options.SaveOptionsToSettings(); });

        // Cancel aborts before any merge configuration is built; OK continues with the merge.
        if (CheckMergingOverwriteTargetProject())
        {
            if (MessageBox.Show(TargetProjectExistsWarningText, TargetProjectExistsWarningCaption, MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.Cancel)
            {
                return;
            }
        }

        try
        {
            // The first preview flagged IsTarget is the main project; if none is flagged, the
            // command returns without a message.
            var mainProject = ProjectsToMerge.Where(p => p.IsTarget).Select(p => p.Project).FirstOrDefault();

            if (mainProject == null)
            {
                return;
            }

            MergerTarget target = TargetProjectSelection.GetMergerTargetType();

            // A new project goes to the address chosen in the target selection; otherwise the
            // merge writes into the main project's own user database.
            IDatabaseAddress targetDatabase = target == MergerTarget.NewProject ?
                    TargetProjectSelection.GetTargetDatabaseAddress() :
                    mainProject.UserDatabase.Address;

            // All non-target previews are sources; the list may be empty.
            List<IValvariaProject> projectsToMerge = ProjectsToMerge.Where(p => !p.IsTarget).Select(p => p.Project).ToList();

            // The temporary SQLite file sits at a fixed path under local application data, so
            // every merge reuses the same file name.
            LocalDatabaseAddress tempFile = new LocalDatabaseAddress(DatabaseType.SQLITE, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ValvaRia.Merger", "tmp_project.db3"));

            // CopyDuplicatedDataOnly maps to COPY_DUPLICATES and its absence to COPY_MISSING;
            // Efficiency must be set here because SectionNodeKeyValidator below receives it.
            MergerOptions mergerOptions = new MergerOptions()
            {
                IgnoreDuplicatesInSingleProject = Options.IgnoreDuplicatesInSingleProject,
                Efficiency = Options.CopyDuplicatedDataOnly ? MergerEfficiency.COPY_DUPLICATES : MergerEfficiency.COPY_MISSING
            };

            // The integrity check reports through MergeProgressViewModel's static OnIntegrityLost
            // callback rather than through a specific progress instance.
            mergerOptions.PostMergeActions.Add(new DatabaseIntegrityCheck(MergeProgressViewModel.OnIntegrityLost));

            if (Options.CopyMediaFiles)
            {
                mergerOptions.PostMergeActions.Add(new MediaFileCopier());
            }

            mergerOptions.Validators.Add(new ProjectVersionValidator());
            mergerOptions.Validators.Add(new ProjectTemplateValidator { AllowResolve = false, EquivalentTemplatesAndCatalogs = Options.EquivalentTemplatesAndCatalogs });
            mergerOptions.PostMergeActions.Add(new TemplateUpdater());

            if (target == MergerTarget.NewProject)
            {
                mergerOptions.PostMergeActions.Add(new ProjectIdUpdater());
            }

            mergerOptions.PostMergeActions.Add(new ProjectDocumentReferenceUpdater());
            mergerOptions.PostMergeActions.Add(new DefaultJobUpdater());

            // Each optional validator is added only when its option is on, after the version and
            // template validators.
            if (Options.SystemCoordinateValidation)
            {
                mergerOptions.Validators.Add(new ProjectSystemCoordinateValidator());
            }
            if (Options.SectionNodeKeyValidation)
            {
                mergerOptions.Validators.Add(new SectionNodeKeyValidator(target, mergerOptions.Efficiency));
            }
            if (Options.SectionReferenceValidation)
            {
                mergerOptions.Validators.Add(new SectionReferenceValidator());
            }
            if (Options.SectionNodeTypeValidation)
            {
                mergerOptions.Validators.Add(new SectionNodeTypeValidator());
            }
            if (Options.InspectionReferenceValidation)
            {
                mergerOptions.Validators.Add(new SectionNodeInspectionReferenceValidator());
            }

            mergerOptions.ValidationSolverManager = new UIValidationSolverManager();

            mergerOptions.PreMergeActions.Add(new BackupDatabaseAction());
            mergerOptions.PreValidationActions.Add(new DeleteBrokenForeignKeysDatabaseAction());

            // The main project's template id supplies the tolerances for the differential
            // strategies, and it is passed even when differential merging is off.
            mergerOptions.CustomMergeStrategies = CustomMergeStrategyFactory.GetCustomStrategies(Options.UseAddOnlyMergingForJobs, Options.UseDifferentialMerging, mainProject.GetTemplateId());
            mergerOptions.UseAddOnlyMerging = Options.UseAddOnlyMerging;
            mergerOptions.CommandTimeout = Options.CommandTimeout;

            // For a new project the name and path come from the target selection, otherwise from
            // the main project; the log context name uses DateTime.Now.ToString(), whose format
            // follows the current culture.
            MergerConfiguration mergerConfiguration = new MergerConfiguration(
            tempFile,
            new NewProjectConfiguration(
                target == MergerTarget.NewProject ? TargetProjectSelection.ProjectName : PathHelpers.GetProjectName(mainProject),
                target == MergerTarget.NewProject ? TargetProjectSelection.Path : PathHelpers.GetProjectPath(mainProject),
                targetDatabase,
                target,
                true),
            mergerOptions,
            mainProject,
            projectsToMerge, 
            new LogContext("Merge-" + DateTime.Now.ToString()));

            // The configuration is fully built before this point, so a MergerException thrown
            // above leaves the screen unchanged; navigation comes before MergeProjects so the
            // progress view is shown when the merge starts.
            MergeProgressViewModel mergeProgressViewModel = _mergeProgressViewModelFactory(mergerConfiguration);
            _navigation.Navigate(mergeProgressViewModel);
            mergeProgressViewModel.MergeProjects();
        }
        catch (MergerException ex)
        {
            // Only MergerException is shown, in the dialog host named MainDialogHost; other
            // exceptions leave the command.
            DialogHost.Show(new ErrorViewModel(ex.Message), "MainDialogHost");
        }
    }

    /// <summary>
    /// Returns true only when the target database already holds a project, creating a new one is
    /// selected and overwriting project data is not allowed; the exists flag is refreshed first so
    /// the check does not use a stale value.
    /// </summary>
    private bool CheckMergingOverwriteTargetProject()
    {
        TargetProjectSelection.SelectedPreset.TargetDatabaseViewModel.UpdateProjectTargetExists();
        
        if (TargetProjectSelection.SelectedPreset.TargetDatabaseViewModel.ProjectTargetExists && TargetProjectSelection.CreateNewSelected && TargetProjectSelection.SelectedPreset.TargetDatabaseViewModel.CanOverwriteProjectData == false)
        {
            return true;
        }

        return false;
    }
}

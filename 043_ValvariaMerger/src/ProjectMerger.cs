/*
 * Drives a project merge: it resolves a project provider for each database address and validates
 * the configured projects. It then builds a temporary project, copies every source project and
 * then the target into it, and removes duplicates. The result is written into a new or existing
 * project, after which the post-merge actions run. All data managers built in
 * GetAvailableProviders share one static temporary model, whose two extra columns carry row order
 * and modification state. The configuration object carries state between steps, notably
 * TemporaryProjectProvider and NewProjectInstance. The _logger field is kept once any public entry
 * point has set it.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectData;
using Valvaria.Merger.ProjectInspectionFiltering;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.ProjectPreMerge;
using Valvaria.Merger.ProjectPreValidate;
using Valvaria.Merger.ProjectProperties;
using Valvaria.Merger.Seervices;
using Valvaria.Merger.Shared;
using Valvaria.Project;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Model;

namespace Valvaria.Merger;

public class ProjectMerger
{
    /// <summary>
    /// Shared by every data manager, so all temporary tables get the same order and modification
    /// columns; the two strings are the names of those columns.
    /// </summary>
    private static readonly TemporaryDatabaseModel TemporaryDBModel =
        new TemporaryDatabaseModel("TMP_ORDER", "TMP_MODIFIED");

    /// <summary>
    /// Every Find call below resolves an address through these providers, so AddProvider must have
    /// registered a matching provider before loading, creating or merging.
    /// </summary>
    private readonly ProjectProviders _projectProviders = new();
    /// <summary>
    /// Set by GetValidLogger at each entry point and kept afterwards, so a logger passed to one
    /// call is reused by later calls that pass none.
    /// </summary>
    private Logger _logger;

    public void AddProvider(IProjectProvider provider)
    {
        _projectProviders.AddProvider(provider);
    }

    public IValvariaProject LoadProject(IDatabaseAddress userDatabasebAddress,
        IDatabaseAddress metaDatabaseAddress)
    {
        var projectProvider = _projectProviders.Find(userDatabasebAddress);
        return projectProvider.Load(userDatabasebAddress, metaDatabaseAddress);
    }

    public IProjectProvider FindProvider(IDatabaseAddress address)
    {
        return _projectProviders.Find(address);
    }

    public async Task<IValvariaProject> MergeProjectsAsync(
        MergerConfiguration configuration,
        MergerProgress progress,
        Logger logger,
        CancellationToken token)
    {
        // Times the whole run for the final log line; it is stopped around
        // HandleValidationResultsAsync, so time spent handling validation results is left out of
        // the logged duration.
        var stopwatch = Stopwatch.StartNew();
        _logger = GetValidLogger(configuration, logger);
        List<ValidationResultData> result;
        // Pre-validation actions run first and may change the configuration that ValidateAsync
        // then checks.
        foreach (var preValidationAction in configuration.Options.PreValidationActions)
        {
            preValidationAction.PerformAction(configuration);
        }

        // False is passed as the throw flag so the results reach the solver manager below.
        result = await ValidateAsync(configuration, progress, false, token);
        await ProjectInspectionFilteringProvider.HandleProjectInspectionFilteringAsync(configuration, token);

        stopwatch.Stop();
        var proceed = await configuration.Options.ValidationSolverManager.HandleValidationResultsAsync(result,
            configuration, logger,
            token);
        // When the solver manager declines, nothing is merged and null is returned to the caller.
        if (!proceed)
            return default!;
        stopwatch.Start();

        // Pre-merge actions run only after the validation results have been accepted.
        foreach (var preMerge in configuration.Options.PreMergeActions)
        {
            preMerge.PerformAction(configuration);
        }

        var mergeResult = await MergeWithoutValidationAsync(configuration, progress, token);
        stopwatch.Stop();
        _logger.Info(ValvaRiaMergerTranslations.LoadMergeSaveTookLog, stopwatch.Elapsed.ToCanonicString());

        return mergeResult;
    }

    /// <summary>
    /// Unlike the overload above, this one passes true as the throw flag and has no pre-validation,
    /// inspection filtering, solver handling or pre-merge steps.
    /// </summary>
    public async Task<IValvariaProject> MergeProjectsAsync(MergerConfiguration configuration,
        MergerProgress progress,
        CancellationToken token)
    {
        _logger = GetValidLogger(configuration);
        var stopwatch = Stopwatch.StartNew();
        await ValidateAsync(configuration, progress, true, token);
        var mergeResult = await MergeWithoutValidationAsync(configuration, progress, token);
        stopwatch.Stop();
        _logger.Info(ValvaRiaMergerTranslations.LoadMergeSaveTookLog, stopwatch.Elapsed.ToCanonicString());

        return mergeResult;
    }


    /// <summary>
    /// Logs the merge settings, reports progress 5 and then 10, and hands the checks to a new
    /// ValidationManager together with the throw flag unchanged.
    /// </summary>
    public async Task<List<ValidationResultData>> ValidateAsync(
        MergerConfiguration configuration,
        MergerProgress progress,
        bool throwExceptionOnFailedValidation = true,
        CancellationToken token = default)
    {
        _logger = GetValidLogger(configuration);
        progress.Info(ValvaRiaMergerTranslations.MergingStartedText, progress: 5);

        LogMergeSettings(configuration);
        progress.Info(ValvaRiaMergerTranslations.ValidatingProjectsText, progress: 10);
        var validationManager = new ValidationManager();
        return await validationManager.ValidateProjectsAsync(configuration, token, throwExceptionOnFailedValidation);
    }

    /// <summary>
    /// Creates the target project ahead of the merge and stores it in NewProjectInstance, where
    /// MergeWithoutValidationAsync picks it up instead of creating another.
    /// </summary>
    public void CreateTargetProject(MergerConfiguration configuration, CancellationToken token)
    {
        var provider = _projectProviders.Find(configuration.NewProject.UserDbAddress);
        var newProject = provider.Create(
            configuration.NewProject.UserDbAddress,
            configuration.LogContext);

        configuration.NewProjectInstance = newProject;
    }

    /// <summary>
    /// Order matters here: GetTemporaryProject sets configuration.TemporaryProjectProvider, which
    /// both copy steps read, and the sources take order numbers 1 and up before the target is
    /// copied with 0.
    /// </summary>
    public async Task<IValvariaProject> MergeWithoutValidationAsync(MergerConfiguration configuration,
        MergerProgress progress,
        CancellationToken token)
    {
        _logger = GetValidLogger(configuration);
        var availableProviders = GetAvailableProviders(configuration);
        // Create temporary project structure
        progress.Info(ValvaRiaMergerTranslations.CreatingTempStructureText, progress: 15);
        var tmpProject = await GetTemporaryProject(configuration, availableProviders, token);

        // Copy data from source projects to temporary database
        progress.Info(ValvaRiaMergerTranslations.CopyingDataSourceText, progress: 20);
        await CopySourceToTemporaryDatabase(configuration, availableProviders, tmpProject, token);

        // Copy data from target project to temporary database
        progress.Info(ValvaRiaMergerTranslations.CopyingDataTargetText, progress: 30);
        await CopyTargetToTemporaryDatabase(configuration, availableProviders, tmpProject, token);
        // Solvers are awaited only once the temporary database holds both source and target data,
        // and before duplicates are removed.
        await configuration.Options.ValidationSolverManager.EnsureSolversResolved(token);


        // Remove duplicates
        if (configuration.SourceProjects.Any() || !configuration.Options.IgnoreDuplicatesInSingleProject)
        {
            // Removal is skipped only when there are no source projects and the options ignore
            // duplicates within a single project; with zero sources and that option off, the
            // target's own data is still deduplicated.
            progress.Info(ValvaRiaMergerTranslations.RemovingDuplicatesText, progress: 40);
            await availableProviders.StrategiesScheduler.RemoveProjectDuplicatesAsync(tmpProject,
                configuration.TargetProject, progress, token);
        }

        // Create target project structure
        progress.Info(ValvaRiaMergerTranslations.CreatingProjectText, progress: 60);
        var newProjectProvider = _projectProviders.Find(configuration.NewProject.UserDbAddress);
        // Reuses the project made by CreateTargetProject when present; otherwise the provider
        // found for the new address creates one, and the result is stored back for the post-merge
        // actions.
        var newProject = configuration.NewProjectInstance ?? newProjectProvider.Create(
            configuration.NewProject.UserDbAddress,
            configuration.LogContext);
        configuration.NewProjectInstance = newProject;

        // Copy data from temporary database to target database
        progress.Info(ValvaRiaMergerTranslations.CopyingDataFinalText, progress: 70);
        // With delete available, the new project is emptied and receives a full copy; otherwise
        // SmartDataManager inserts new rows and updates existing ones without clearing anything.
        if (configuration.IsDeleteAvailable)
        {
            await availableProviders.DataManager.ClearDataAsync(newProject, token);
            await availableProviders.DataManager.CopyProjectAsync(newProjectProvider.BulkCopy, tmpProject, newProject,
                token);
        }
        else
        {
            await availableProviders.SmartDataManager.CopyProjectAsync(newProjectProvider.BulkCopy, tmpProject,
                newProject,
                token);
        }

        // Update project properties
        progress.Info(ValvaRiaMergerTranslations.UpdatingPropertiesText, progress: 80);
        _logger.Info(ValvaRiaMergerTranslations.UpdatingPropertiesText);
        await ProjectPropertiesManager.UpdateProjectAsync(newProject, configuration.NewProject, token);

        progress.Info(ValvaRiaMergerTranslations.PerformingPostMergingText, progress: 90);

        // Perform post-merge actions
        foreach (var postMergeAction in configuration.Options.PostMergeActions)
        {
            // Post-merge actions run one at a time in configuration order, each awaited before the
            // next starts.
            await postMergeAction.PerformActionAsync(configuration, token);
        }

        progress.Info(ValvaRiaMergerTranslations.DoneText, progress: 100);
        
        return newProject;
    }

    /// <summary>
    /// Returns a key column name and last order value per table, read through DataManager or, if
    /// that is null, SelectiveDataManager; an empty dictionary is returned when both are null.
    /// </summary>
    private async Task<Dictionary<string, (string KeyColumnName, int LastOrder)>> ReadCurrentSortOrders(
        MergerConfiguration configuration, IValvariaProject temporaryProject, 
        DataManagersProvider availableManagers, CancellationToken token)
    {
        var dataManager = (DataManagerBase?)availableManagers.DataManager ?? availableManagers.SelectiveDataManager;
        if (dataManager == null) return new();
        return await dataManager?.GetCurrentSortOrdersAsync(temporaryProject, token)!;
    }

    /// <summary>
    /// Builds a fresh set of data managers for one merge. They share TemporaryDBModel and the
    /// relevant tables, which are computed from the target project's meta and user models and the
    /// options. The copy steps check SelectiveDataManager for null before using it.
    /// </summary>
    public DataManagersProvider GetAvailableProviders(MergerConfiguration configuration)
    {
       
        var relevantTables =
            RelevantTablesProvider.GetRelevantTables(
                [configuration.TargetProject.MetaDatabase.Model, configuration.TargetProject.UserDatabase.Model],
                configuration.Options);
        
        var bulkInsertService = new BulkInsertService(configuration.LogContext);
        return new DataManagersProvider(
            SelectiveDataManager.Create(
                configuration.Options.SelectiveDataManagerTableMergeConditions, 
                TemporaryDBModel, 
                relevantTables,
                configuration.LogContext),
            new DataManager(TemporaryDBModel,  relevantTables, configuration.LogContext),
            new DuplicatedTargetDataManager(TemporaryDBModel, relevantTables, configuration,
                bulkInsertService),
            new SmartDataManager(TemporaryDBModel, relevantTables, configuration.LogContext),
            new StrategiesManager(TemporaryDBModel, configuration));
    }

    private async Task<IValvariaProject> GetTemporaryProject(MergerConfiguration configuration,
        DataManagersProvider availableManagers, CancellationToken token)
    {
        // Stored on the configuration because the copy steps and RemoveTemporaryDatabase read the
        // provider from there.
        configuration.TemporaryProjectProvider = _projectProviders.Find(configuration.TemporaryUserDbAddress);
        // Leftover temporary data at the address is removed before the temporary project is
        // created, and its data is then cleared as well, so each merge starts from empty tables.
        configuration.TemporaryProjectProvider.RemoveTemporaryData(configuration.TemporaryUserDbAddress,
            configuration.LogContext);
        var tmpProject = configuration.TemporaryProjectProvider.CreateTemporary(
            configuration.TemporaryUserDbAddress,
            TemporaryDBModel, configuration.LogContext);
        await availableManagers.DataManager.ClearDataAsync(tmpProject, token);
        return tmpProject;
    }

    private async Task<IValvariaProject> CopyTargetToTemporaryDatabase(MergerConfiguration configuration,
        DataManagersProvider availableManagers, IValvariaProject tmpProject,
        CancellationToken token)
    {
        // With CopyDuplicatedDataOnly, only the target's duplicated data goes in through
        // DuplicatedTargetDataManager. Otherwise the whole target is copied with order number 0,
        // using SelectiveDataManager when it exists.
        if (configuration.CopyDuplicatedDataOnly)
        {
            await availableManagers.DuplicatedTargetDataManager.CopyTargetProjectAsync(configuration.TargetProject,
                tmpProject, token);
        }
        else
        {
            if (availableManagers.SelectiveDataManager != null)
            {
                await availableManagers.SelectiveDataManager.CopyProjectAsync(
                    configuration.TemporaryProjectProvider.BulkCopy,
                    configuration.TargetProject,
                    tmpProject,
                    token,
                    orderNumber: 0);
            }
            else
            {                
                // Only this fallback path passes CopyRelevantColumnsOnly on to the copy.
                await availableManagers.DataManager.CopyProjectAsync(
                    configuration.TemporaryProjectProvider.BulkCopy,
                    configuration.TargetProject,
                    tmpProject,
                    token,
                    orderNumber: 0,
                    copyRelevantColumnsOnly: configuration.CopyRelevantColumnsOnly);
            }

        }

        return tmpProject;
    }

    private async Task CopySourceToTemporaryDatabase(MergerConfiguration configuration,
        DataManagersProvider availableManagers, IValvariaProject tmpProject,
        CancellationToken token)
    {
        // The first probe reads sort orders from the target project; after each source they are
        // re-read from the temporary project, so each copy gets the sort orders left by the
        // previous one.
        var sortOrderProbe = await ReadCurrentSortOrders(configuration, configuration.TargetProject, availableManagers, token);

        // SelectiveDataManager is preferred and DataManager is the fallback, the reverse of the
        // preference in ReadCurrentSortOrders.
        var dataManager = (DataManagerBase)availableManagers.SelectiveDataManager ?? availableManagers.DataManager;

        for (var i = 0; i < configuration.SourceProjects.Count; i++)
        {
            var sourceProject = configuration.SourceProjects[i];
            // Sources get order numbers 1, 2, 3 and so on by list position, leaving 0 for the
            // target, which is copied afterwards.
            await CopySourceToTargetDatabase(dataManager, configuration.TemporaryProjectProvider.BulkCopy,
                sourceProject,
                tmpProject, token, i + 1, sortOrderProbe);
            sortOrderProbe = await ReadCurrentSortOrders(configuration, tmpProject, availableManagers, token);
        }
    }
    private async Task CopySourceToTargetDatabase(DataManagerBase dataManager,
        IBulkCopy bulkCopy,
        IValvariaProject sourceProject, IValvariaProject targetProject, CancellationToken token, int orderNumber,
        Dictionary<string, (string KeyColumnName, int LastOrder)> sortOrders)
    {
        // Saves the given sort orders before the copy and renumbers against the same orders
        // afterwards, so these three calls must stay in this sequence on the same project.
        await dataManager.SaveSortOrdersAsync(targetProject, sortOrders, token);
        await dataManager.CopyProjectAsync(bulkCopy, sourceProject, targetProject, token, orderNumber);
        await dataManager.RenumberSortOrdersAsync(targetProject, sortOrders, token);
    }


    public void RemoveTemporaryDatabase(MergerConfiguration configuration,
        Logger? logger = null)
    {
        // Errors are logged rather than thrown; when GetTemporaryProject never set a temporary
        // provider, the null-conditional call does nothing.
        _logger = GetValidLogger(configuration, logger);
        try
        {
            _logger.Info(ValvaRiaMergerTranslations.RemovingTempDataText);
            configuration.TemporaryProjectProvider?.RemoveTemporaryData(
                configuration.TemporaryUserDbAddress,
                configuration.LogContext);
        }
        catch (Exception ex)
        {
            _logger.Error(ex.ToString());
        }
    }

    /// <summary>
    /// Logs every project's short name, the command timeout only when it is set, the target mode,
    /// and the new project's full name for the Create and ExistingProject targets.
    /// </summary>
    private void LogMergeSettings(MergerConfiguration configuration)
    {
        var target = configuration.NewProject.Target;
        _logger.Info(ValvaRiaMergerTranslations.ProjectsToMergeLog,
            configuration.GetAllProjects().ToLoggable(p => p.GetProjectInformation().ShortName));
        if (configuration.Options.CommandTimeout.HasValue)
        {
            _logger.Info(ValvaRiaMergerTranslations.SqlCommangTimeoutLog, configuration.Options.CommandTimeout);
        }

        _logger.Info(ValvaRiaMergerTranslations.MergerTargetModeLog, target);
        if (target == MergerTarget.Create)
        {
            _logger.Info(ValvaRiaMergerTranslations.ProjectToCreateLog, configuration.NewProject.UserDbAddress.FullName);
        }

        if (target == MergerTarget.ExistingProject)
        {
            _logger.Info(ValvaRiaMergerTranslations.UpdateMergeresultLog,
                configuration.NewProject.UserDbAddress.FullName);
        }
    }


    /// <summary>
    /// Uses the passed logger first, then the stored _logger, and otherwise a new logger for this
    /// class in the configuration's log context.
    /// </summary>
    private Logger GetValidLogger(MergerConfiguration configuration, Logger? logger = null)
    {
        if (logger != null)
        {
            return logger;
        }
        return _logger ?? Logger.Get<ProjectMerger>(configuration.LogContext);
    }
}

/*
 * Removes duplicate rows from a temporary project by running merge strategies in sequence against
 * a wrapper over that project, which is built with a non-temporary template project. The
 * strategies are the configured custom ones plus a default strategy, unless the default is
 * switched off. StrategiesProgress divides a fixed slice of the merger's progress among them in
 * proportion to each strategy's contribution weight.
 */
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Merger.Shared;
using Valvaria.Project;
using Valvaria.Project.Database;
using Valvaria.Project.Model;

namespace Valvaria.Merger;

internal class StrategiesManager
{
    private readonly MergerConfiguration _configuration;
    private readonly TemporaryDatabaseModel _temporaryDbModel;
    public StrategiesManager(TemporaryDatabaseModel temporaryDbModel, MergerConfiguration configuration)
    {
        _temporaryDbModel = temporaryDbModel;
        _configuration = configuration;
    }

    public async Task RemoveProjectDuplicatesAsync(IValvariaProject project, IValvariaProject templateProject, CancellationToken token)
    {
        // This overload runs the strategies without reporting any progress.
        await RemoveProjectDuplicatesAsync(project, templateProject, (MergerProgress?)null, token);
    }

    public async Task RemoveProjectDuplicatesAsync(IValvariaProject project, IValvariaProject templateProject, MergerProgress? progress, CancellationToken token)
    {
        // Only a temporary project may be altered, and the template must be non-temporary because
        // it supplies the database schemas.
        if (!project.IsTemporary)
        {
            throw new ArgumentException("Duplicates could not be removed from the not temporary databases", nameof(project));
        }

        if (templateProject.IsTemporary)
        {
            throw new ArgumentException("Template project could not be temporary - it has to consist of the correct db schemas", nameof(templateProject));
        }

        var additionalStrategies = _configuration.Options.CustomMergeStrategies;

        // The default strategy goes last. With add-only merging it reassigns conflicting primary
        // keys, otherwise the newest row wins.
        var strategies = _configuration.Options.SkipDefaultMergeStrategy
            ? additionalStrategies
            : additionalStrategies.Append(new DefaultMergeStrategy(_configuration.Options.UseAddOnlyMerging
                ? (IPrimaryKeyConflictResolver)new ReassignPrimaryKeyConflictResolver(_configuration.NewProject.Target == MergerTarget.NewProject)
                : new ReplaceWithNewestRowConflictResolver()));
        // This is null when no progress sink is given or there are no strategies, and the loop
        // then skips progress updates.
        var strategiesProgress = StrategiesProgress.Create(progress, strategies.Select(s => s.StrategyProgressContribution));

        // The wrapper is disposed only after every strategy has finished.
        using var temporaryProject = await ProjectWrapper.CreateAsync(project, token, templateProject);

        foreach (var strategy in strategies)
        {
            // Progress is advanced before the strategy runs, not after.
            strategiesProgress?.Update(strategy);
            await strategy.RemoveDuplicatesAsync(temporaryProject, _temporaryDbModel, _configuration, token);
        }

    }
}

internal class StrategiesProgress
{
    /// <summary>
    /// The strategies together move progress from 40 to at most 60.
    /// </summary>
    private const int _strategiesMaxProgressGain    = 20;
    
    private readonly double _progressNormalizationFactor;
    private readonly MergerProgress _progress;

    private double _currentProgress          = 40.0;
    private string _operationDescription = ValvaRiaMergerTranslations.RemovingDuplicatesText;

    private StrategiesProgress(MergerProgress progress, IEnumerable<double> progressSum)
    {
        _progress = progress;
        // For example, weights 2.0 and 1.0 give a factor of 20 / 3. The first update reaches 53.33
        // and the second reaches 60.
        _progressNormalizationFactor = _strategiesMaxProgressGain / progressSum.Sum();
    }

    public static StrategiesProgress? Create(MergerProgress? progress, IEnumerable<double> progressSum) 
        => progress == null || (progressSum != null && !progressSum.Any()) ? null : new StrategiesProgress(progress, progressSum);

    public void Update(IMergeStrategy strategy)
    {
        if (strategy != null)
        {
            _operationDescription = string.Format(ValvaRiaMergerTranslations.RemovingDuplicatesStrategyText, strategy.GetType().Name);
            _currentProgress += strategy.StrategyProgressContribution * _progressNormalizationFactor;
            // The percentage is truncated, so 53.33 is reported as 53.
            _progress.Info(_operationDescription, (int)_currentProgress);
        }   
    }
}

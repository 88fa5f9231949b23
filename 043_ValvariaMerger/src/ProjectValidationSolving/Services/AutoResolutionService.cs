/*
 * Moves conflicts that an automatic resolver can settle out of a solving context's pending list
 * and into its resolutions. HandleAsync keeps only entries with a non-null Conflict, then streams
 * them through AutoResolveConflicts. That iterator gets a resolver list from the first mapping
 * that accepts the conflict's solving types and hands it to the resolving manager. Each result
 * carrying a resolution is yielded back, and HandleAsync moves it from RequestConflicts to
 * ValidationResolutions. The logger field is set at the start of each HandleAsync call and is also
 * read by the iterator.
 */
using System.Runtime.CompilerServices;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectValidationSolving.AutoResolving.Model;
using Valvaria.Merger.ProjectValidationSolving.Common;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;
using Worker.MergerWorker.ValidationSolving.AutoResolving;

namespace Valvaria.Merger.ProjectValidationSolving.Services;

public class AutoResolutionService : IAutoResolutionService
{
    private readonly IReadOnlyList<AutoResolverMapping> _autoResolverMappings;
    private readonly IAutoResolvingManager _autoResolvingManager;
    private Logger? _logger;

    public AutoResolutionService(
        IReadOnlyList<AutoResolverMapping> autoResolverMappings,
        IAutoResolvingManager autoResolvingManager)
    {
        _autoResolverMappings = autoResolverMappings;
        _autoResolvingManager = autoResolvingManager;
    }

    public async Task HandleAsync(
        SolvingContext solvingContext,
        CancellationToken cancellationToken)
    {
        // The logger is rebuilt from each context's log context, so the iterator logs under the
        // current call's configuration.
        _logger = Logger.Get<AutoResolutionService>(solvingContext.Configuration.LogContext);

        // ToList takes a snapshot, so removing entries from RequestConflicts inside the loop below
        // does not alter the sequence being enumerated.
        var conflicts = solvingContext.RequestConflicts
            .Where(x => x.Conflict != null)
            .ToList();

        if (!conflicts.Any())
        {
            return;
        }

        // Results lacking either a resolution or a conflict are skipped and change nothing in the
        // context.
        await foreach (var resolved in AutoResolveConflicts(solvingContext, conflicts, cancellationToken)
                           .Where(r => r?.ValidationResolution is not null && r?.ValidationConflict is not null)
                           .WithCancellation(cancellationToken))
        {
            solvingContext.RequestConflicts.Remove(resolved.ValidationConflict!);
            solvingContext.ValidationResolutions.Add(resolved.ValidationResolution!);
        }
    }

    private async IAsyncEnumerable<AutoResolvingResult> AutoResolveConflicts(
        SolvingContext solvingContext,
        IEnumerable<ValidationConflict> requestConflicts,
        [EnumeratorCancellation] CancellationToken cancellationToken)
    {
        foreach (var conflict in requestConflicts)
        {
            var conflictResolvers = GetConflictResolvers(conflict);

            // A conflict with no matching resolvers is logged and skipped, so it stays in
            // RequestConflicts.
            if (conflictResolvers == null || !conflictResolvers.Any())
            {
                var staticString = string.Join(", ", conflict.ConflictSolvingTypes);
                _logger?.Info("AutoResolutionService: No auto resolvers found for conflict with validators: " + staticString);
                continue;
            }

            AutoResolvingResult? autoResolvingResult = null;

            autoResolvingResult = await _autoResolvingManager
                .ResolveAsync(conflictResolvers.ToList(), conflict, solvingContext, cancellationToken);

            // Only results with a resolution are yielded; if the manager returns null or no
            // resolution, the conflict remains pending.
            if (autoResolvingResult?.ValidationResolution is not null)
            {
                string? keyValue = conflict.Conflict?.GetConflictKeyValue();
                string? tableName = conflict.Conflict?.TableName;
                _logger?.Info($"[AutoResolutionService] Conflict auto-resolved. Table: {tableName}, Key: {keyValue}, Validators: {string.Join(", ", conflict.ConflictSolvingTypes)}, " +
                              $"ResolutionType: {autoResolvingResult.ValidationResolution?.ResolutionType}, SelectedItemIndex: {autoResolvingResult.ValidationResolution?.SelectedItemIndex}");
                yield return autoResolvingResult;
            }
        }
    }

    private IEnumerable<IAutoResolver> GetConflictResolvers(ValidationConflict conflict)
    {
        var solvingTypes = conflict.ConflictSolvingTypes;

        // Mapping order decides the result: if two mappings accept the same solving types, only
        // the earlier one's resolvers are used.
        var mapping = _autoResolverMappings
            .FirstOrDefault(m => m.CanSolveFunc(solvingTypes));

        // When no mapping matches, an empty sequence is returned instead of null.
        return mapping?.Resolvers ?? Enumerable.Empty<IAutoResolver>();
    }
}

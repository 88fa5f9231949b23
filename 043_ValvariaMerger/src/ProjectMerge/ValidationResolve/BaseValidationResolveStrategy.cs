using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectMerge.ValidationResolve;

/// <summary>
/// Base class for validation resolve strategies, providing common helper methods.
/// </summary>
/// <typeparam name="TConflict">The conflict type handled by the strategy.</typeparam>
internal abstract class BaseValidationResolveStrategy<TConflict> : IValidationResolveStrategy, IValidationResolveStrategy<TConflict>
    where TConflict : IConflict
{
    public abstract bool CanHandle(IConflict conflict);

    /// <summary>
    /// Helper method to handle casting and throw exception if cast fails.
    /// </summary>
    /// <exception cref="InvalidOperationException"></exception>
    /// <exception cref="InvalidCastException"></exception>
    public async Task ResolveConflictAsync(MergerConfiguration configuration, DatabaseWrapper database, TableModel tableModel, IConflict conflict, CancellationToken token)
    {
        // Checks CanHandle first, then the type, so a strategy can refuse conflicts of its own
        // type.
        if (!CanHandle(conflict))
        {
            throw new InvalidOperationException("The conflict cannot be handled by this strategy.");
        }
        // Forwards to the typed overload once the cast succeeds.
        if (conflict is TConflict typedConflict)
        {
            await ResolveConflictAsync(configuration, database, tableModel, typedConflict, token);
            return;
        }
        // Reached only when CanHandle accepts a conflict that is not a TConflict.
        throw new InvalidCastException($"The conflict could not be cast to the expected type {typeof(TConflict).Name}.");
    }
    /// <summary>
    /// Typed resolution implemented by each strategy; called only after the checks above.
    /// </summary>
    public abstract Task ResolveConflictAsync(MergerConfiguration configuration, DatabaseWrapper database, TableModel tableModel, TConflict conflict, CancellationToken token);
}

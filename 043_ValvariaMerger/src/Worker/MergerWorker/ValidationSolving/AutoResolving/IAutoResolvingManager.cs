/*
 * Contract that resolves one validation conflict within a solving context using a read-only list
 * of auto resolvers passed in by the caller.
 */
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;

namespace Worker.MergerWorker.ValidationSolving.AutoResolving;

public interface IAutoResolvingManager
{
    Task<AutoResolvingResult> ResolveAsync(IReadOnlyList<IAutoResolver> resolversCollection, ValidationConflict validationConflict, SolvingContext solvingContext, CancellationToken cancellationToken);
}

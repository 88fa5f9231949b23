/*
 * Chain step that runs one solver per validation error stored in the solving context and records
 * which results stayed unresolved. Each error's validator type selects a conflict provider, whose
 * supported solving type picks the matching resolutions, conflicts and the first solver able to
 * handle it. When no unresolved result remains the context is marked solved, which stops the base
 * class from calling the successor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Merger.ProjectValidationSolving.Common;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;

namespace Valvaria.Merger.ProjectValidationSolving.Handlers;

public class ConflictResolutionSolverHandler(
    ValidationSolverHandler successor,
    IReadOnlyDictionary<Type, IValidationConflictProvider> conflictProviders,
    IReadOnlyList<IValidationSolver> validationSolvers) : ValidationSolverHandler(successor)
{
    private readonly IReadOnlyDictionary<Type, IValidationConflictProvider> _conflictProviders = conflictProviders;
    private readonly IReadOnlyList<IValidationSolver> _validationSolvers = validationSolvers;

    protected override Task HandleInternalAsync(SolvingContext solvingContext, CancellationToken cancellationToken)
    {
        // RunSolvers is a lazy iterator; ToList forces every solver to run here, before the count
        // check.
        solvingContext.UnresolvedResults = RunSolvers(solvingContext).Where(r => r.Resolved == false).ToList();

        if (solvingContext?.UnresolvedResults.Count == 0)
        {
            solvingContext.IsSolved = true;
        }

        return Task.CompletedTask;
    }

    private IEnumerable<ValidationSolverResult> RunSolvers(SolvingContext solvingContext)
    {
        ArgumentNullException.ThrowIfNull(solvingContext?.ValidationErrors, nameof(solvingContext));

        foreach (KeyValuePair<Type, ValidationResultData> dict in solvingContext.ValidationErrors)
        {
            var validation = dict.Value;
            _ = dict.Key;

            var conflictProvider = _conflictProviders?.GetValueOrDefault(validation.ValidatorType);
            // A validator type with no registered provider falls back to SolvingType.None, which
            // is still used to filter resolutions and look up a conflict and a solver.
            var solvingType = conflictProvider?.SupportedSolvingType ?? SolvingType.None;

            var resolution = solvingContext.ValidationResolutions.Where(r => r.IsSolvingTypeIncluded(solvingType)).ToList();

            var conflict = solvingContext.ValidationResultConflicts.GetValueOrDefault(solvingType);
            var solver = _validationSolvers?.FirstOrDefault(s => s.CanSolve([solvingType]));

            ValidationSolverResult result = solver?.Solve(solvingContext, validation, conflict, resolution)!;

            // When no solver can handle the type, a failed result is built so the error still
            // counts as unresolved; its conflict array is null when the context holds no conflicts
            // for that type.
            result ??= new ValidationSolverResult(Resolved: false, Message: "Solver not found", validation.ValidatorType.Name, string.Empty,
                conflict?.Select(vc => vc.Conflict).ToArray());

            yield return result;
        }
    }
}

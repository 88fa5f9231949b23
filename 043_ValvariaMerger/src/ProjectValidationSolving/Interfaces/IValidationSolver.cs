/*
 * Contract for solvers that check solving types, apply resolutions to conflicts and match a
 * resolution to a conflict.
 */
using Valvaria.Merger.ProjectValidationSolving.Models;

namespace Valvaria.Merger.ProjectValidationSolving.Interfaces;

public interface IValidationSolver
{
    /// <summary>
    /// Takes a set of solving types, so one check can cover several types at once.
    /// </summary>
    bool CanSolve(IEnumerable<SolvingType> solvingTypes);
    /// <summary>
    /// Gets both the conflicts to process and the resolution data, and returns one combined result.
    /// </summary>
    ValidationSolverResult Solve(SolvingContext solvingContext, ValidationResultData validationResultData, IEnumerable<ValidationConflict> processConflicts, IEnumerable<ValidationResolution> resolveData);
    bool IsResolutionForConflict(SolvingContext solvingContext, ValidationResolution validationResolution, ValidationConflict validationConflict);
}

/*
 * Outcome reported by one solver for one validator, with message and conflicts.
 */
namespace Valvaria.Merger.ProjectValidationSolving.Models;

public record ValidationSolverResult(
    bool   Resolved,
    string Message,
    string SolverName,
    string ValidatorName,
    Conflict[] Conflicts
);

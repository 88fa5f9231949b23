/*
 * Asynchronous step that works on a solving context and can be cancelled.
 */
using Valvaria.Merger.ProjectValidationSolving.Models;

namespace Valvaria.Merger.ProjectValidationSolving.Interfaces;

public interface IValidationSolverHandler
{
    Task HandleAsync(SolvingContext context, CancellationToken cancellationToken);
}

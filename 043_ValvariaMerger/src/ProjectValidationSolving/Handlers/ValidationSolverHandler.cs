/*
 * Base of a chain of responsibility: HandleAsync checks cancellation, runs the subclass step,
 * checks again, and passes the same context to the successor unless the step marked it solved.
 * Cancellation is logged as a warning and other exceptions with details, then rethrown; because
 * each successor runs inside its predecessor's try, one failure is logged again by every enclosing
 * link.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;

namespace Valvaria.Merger.ProjectValidationSolving.Handlers;

public abstract class ValidationSolverHandler : IValidationSolverHandler
{
    private readonly IValidationSolverHandler? _successor;

    protected ValidationSolverHandler(ValidationSolverHandler successor)
    {
        _successor = successor;
    }

    public async Task HandleAsync(SolvingContext context, CancellationToken cancellationToken)
    {
        try
        {
            cancellationToken.ThrowIfCancellationRequested();

            await HandleInternalAsync(context, cancellationToken);

            cancellationToken.ThrowIfCancellationRequested();

            if (_successor != null && !context.IsSolved)
            {
                await _successor.HandleAsync(context, cancellationToken);
            }
        }
        catch (OperationCanceledException)
        {
            context.Logger?.Warn("Validation solving was canceled.");
            throw;
        }
        catch (Exception ex)
        {
            context.Logger?.Exception("HandleAsync", ex, "An error occurred during validation solving.");
            throw;
        }
    }

    protected abstract Task HandleInternalAsync(SolvingContext solvingCotext, CancellationToken cancellationToken);
}

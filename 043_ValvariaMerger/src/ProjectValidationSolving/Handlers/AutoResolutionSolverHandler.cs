/*
 * Passes the solving context and cancellation token unchanged to the injected auto-resolution
 * service and returns that service's task, so all the work of this chain step happens there.
 */
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;

namespace Valvaria.Merger.ProjectValidationSolving.Handlers;

public class AutoResolutionSolverHandler : ValidationSolverHandler
{
    private readonly IAutoResolutionService _autoResolutionService;

    public AutoResolutionSolverHandler(ValidationSolverHandler successor, IAutoResolutionService autoResolutionService) : base(successor)
    {
        _autoResolutionService = autoResolutionService;
    }

    protected override Task HandleInternalAsync(SolvingContext solvingContext, CancellationToken cancellationToken)
    {
        return _autoResolutionService.HandleAsync(solvingContext, cancellationToken);
    }
}

/*
 * Wraps another IAutoResolutionService and adds the number of resolutions that the wrapped call
 * produced to the context's AutoResolvedCount.
 */
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;

namespace Valvaria.Merger.ProjectValidationSolving.Services;

public class AutoResolutionStatisticsService : IAutoResolutionService
{
    private readonly IAutoResolutionService _decoratedService;
    
    public AutoResolutionStatisticsService(IAutoResolutionService inner)
    {
        _decoratedService = inner;
    }

    public async Task HandleAsync(
        SolvingContext solvingContext,
        CancellationToken cancellationToken)
    {
        int countBefore = solvingContext.ValidationResolutions.Count();

        await _decoratedService.HandleAsync(solvingContext, cancellationToken);

        // The count is the net change in the list. For example, 3 resolutions before and 7 after
        // adds 4 to the counter.
        solvingContext.Statistics.AutoResolvedCount += solvingContext.ValidationResolutions.Count() - countBefore;
    }
}

/*
 * Asynchronous entry point that runs automatic resolution over one solving context and honours a
 * cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.ProjectValidationSolving.Models;

namespace Valvaria.Merger.ProjectValidationSolving.Interfaces;

public interface IAutoResolutionService
{
    Task HandleAsync(SolvingContext solvingContext, CancellationToken cancellationToken);
}

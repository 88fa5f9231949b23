/*
 * One automatic resolver, executed asynchronously against a resolving context with a cancellation
 * token.
 */
using System.Threading;
using System.Threading.Tasks;
using Worker.MergerWorker.ValidationSolving.AutoResolving;

namespace Valvaria.Merger.ProjectValidationSolving.Interfaces;

public interface IAutoResolver
{
    Task ExecuteAsync(ResolvingContext context, CancellationToken cancellationToken);
}

/*
 * Asynchronous hook run with the merge configuration; instances are held in
 * MergerOptions.PostMergeActions.
 */
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.Configuration;

namespace Valvaria.Merger;

public interface IPostMergeAction
{
    Task PerformActionAsync(MergerConfiguration configuration, CancellationToken token);
}

/*
 * Internal resolver that works on a PrimaryKeyConflictContext asynchronously; its logger comes
 * from a separate SetLogger call.
 */
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.Logging;

namespace Valvaria.Merger.ProjectMergeConflict;

internal interface IPrimaryKeyConflictResolver
{
	Task ResolveAsync(
		PrimaryKeyConflictContext context,
		CancellationToken token);

	void SetLogger(Logger logger);
}

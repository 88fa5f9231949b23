/*
 * Internal per-item step that is given the configuration, database, table model, one conflict item
 * and the selected item, and processes them asynchronously.
 */
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectMerge.ValidationResolve.ConflictItem;

internal interface IItemHandler
{
	Task ProcessItemAsync(
		MergerConfiguration configuration, 
		DatabaseWrapper database, 
		TableModel tableModel,
		ITableConflictItem item, 
		ITableConflictItem selectedItem,
		CancellationToken token);
}

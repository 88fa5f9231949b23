/*
 * Removes a conflicting item's rows at its target order, either deleting them outright or flagging
 * them as deleted, then applies the same choice to their child rows through QueryHelper.
 */
using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Project;
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectMerge.ValidationResolve.ConflictItem;

internal class ItemRemovalHandler : IItemHandler
{
    private CommandGenerator _commandGenerator;

    public ItemRemovalHandler(CommandGenerator commandGenerator)
    {
        _commandGenerator = commandGenerator;
    }

    public Task ProcessItemAsync(MergerConfiguration configuration, DatabaseWrapper database, TableModel tableModel, ITableConflictItem item, ITableConflictItem selectedItem, CancellationToken token)
    {
        ArgumentNullException.ThrowIfNull(database);
        ArgumentNullException.ThrowIfNull(tableModel);
        ArgumentNullException.ThrowIfNull(item);
        ArgumentNullException.ThrowIfNull(selectedItem);

        // Rows are deleted outright when the configuration allows it or when the item is the
        // selected one; any other item is only flagged as deleted.
        var isDelete = configuration.IsDeleteAvailable || item.Id == selectedItem.Id;
        return RemoveTableConflictItemAsync(database, tableModel, item, isDelete, token);
    }

    private async Task RemoveTableConflictItemAsync(DatabaseWrapper database, TableModel tableModel, ITableConflictItem item, bool isDelete, CancellationToken token)
    {
        var constraint = _commandGenerator.GetConflictConstraintWrapper(tableModel, item);

        // Limits the command to rows whose order equals the item's TargetOrder, so copies at other
        // orders survive.
        var targetOrderComparisonData = new CommandGenerator.TargetOrderComparisonData(item.TargetOrder, ComparisonType.Equal);
        var command = isDelete ? _commandGenerator.GetDeleteRowsCommand(constraint, targetOrderComparisonData) : _commandGenerator.GetSetRowsAsDeletedCommand(constraint, targetOrderComparisonData);
        await database.Handler.ExecuteAsync(database.Connection, command.Sql, command.Parameters, token);

        // Children are matched with the same constraint and get the same delete-or-flag choice as
        // the parent.
        await QueryHelper.CascadeRowChildrenAsync(tableModel, database, _commandGenerator, constraint, isDelete, token);
    }
}

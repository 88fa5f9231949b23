/*
 * Gives a conflicting row a fresh primary key at its target order, then renames the rows that
 * reference it so they stay linked to it. ProcessItemAsync rewrites the row's own key.
 * UpdateRowChildrenReferenceAsync then works through a breadth-first queue: for each dequeued
 * table it finds the foreign keys that reference it, gives each child row a new key pointed at its
 * parent's new key, and queues that child in turn. Every UPDATE is limited to the item's target
 * order and sets the modified marker column to 1.
 */
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Project;
using Valvaria.Project.Database;
using Valvaria.Project.Model;

namespace Valvaria.Merger.ProjectMerge.ValidationResolve.ConflictItem;

internal class ItemPrimaryKeySubstitutionHandler : IItemHandler
{
    /// <summary>
    /// Supplies the names of the order column and the modified marker column, which every generated
    /// statement filters on or writes.
    /// </summary>
    private readonly TemporaryDatabaseModel _temporaryDBModel;
    /// <summary>
    /// Builds the query that lists child primary keys matching a parent key constraint.
    /// </summary>
    private readonly CommandGenerator _commandGenerator;

    private readonly Logger _logger;

    public ItemPrimaryKeySubstitutionHandler(TemporaryDatabaseModel temporaryDBModel, CommandGenerator commandGenerator, Logger logger)
    {
        _temporaryDBModel = temporaryDBModel;
        _commandGenerator = commandGenerator;
        _logger = logger;
    }

    public async Task ProcessItemAsync(MergerConfiguration configuration, DatabaseWrapper database, TableModel tableModel, ITableConflictItem item, ITableConflictItem selectedItem, CancellationToken token)
    {
        ArgumentNullException.ThrowIfNull(database);
        ArgumentNullException.ThrowIfNull(tableModel);
        ArgumentNullException.ThrowIfNull(item);
        ArgumentNullException.ThrowIfNull(selectedItem);

        // Rows at order 0 may only have their key substituted when the configuration allows
        // deletion; otherwise an exception stops the operation before anything is written.
        if (item.TargetOrder == 0 && !configuration.IsDeleteAvailable)
        {
            throw new InvalidOperationException($"Cannot substitute primary key for item with order 0 in table '{tableModel.Name}' when deletion is not available.");
        }

        var newId = Guid.NewGuid();
        // Only the first primary key column is replaced, matched on item.Id and item.TargetOrder,
        // so rows with the same Id at other orders keep it.
        var command = GetKeyReplaceCommand(tableModel.Name, tableModel.PrimaryKey.Columns.First().Name, newId, item.Id, item.TargetOrder);
        await database.Handler.ExecuteAsync(database.Connection, command.Sql, command.Parameters, token);

        // Children are looked up by the old id afterwards, because their foreign keys still hold
        // item.Id until this cascade repoints them.
        await UpdateRowChildrenReferenceAsync(tableModel, database, newId, item.Id, item.TargetOrder, token);
    }

    /// <summary>
    /// Replaces the key in one column (a row's own key, or a keyless child's foreign key) for the
    /// rows at the target order.
    /// </summary>
    private CommandWrapper GetKeyReplaceCommand(string tableName, string keyColumnName, Guid replacementId, Guid currentId, int targetOrder)
    {
        // Parameter names come from nameof, so the SQL uses @replacementId and @currentId, while
        // the order and modified parameters are named after their columns.
        var replacementIdParamName = $"{nameof(replacementId)}";
        var currentIdParamName = $"{nameof(currentId)}";

        // Table and column names are interpolated into the text and only values travel as
        // parameters; with table T and key Id this reads UPDATE T SET Id=@replacementId,
        // <modified>=@<modified> WHERE Id=@currentId AND <order>=@<order>.
        var sql = $"UPDATE {tableName} " +
                  $"SET {keyColumnName}=@{replacementIdParamName}," +
                  $" {_temporaryDBModel.ModifiedColum}=@{_temporaryDBModel.ModifiedColum} " +
                  $"WHERE {keyColumnName}=@{currentIdParamName} AND {_temporaryDBModel.OrderColumn}=@{_temporaryDBModel.OrderColumn}";
        // Keys carry the @ prefix so they match the SQL placeholders; the modified marker is
        // always written as 1.
        var parameters = new Dictionary<string, object>
        {
            [$"@{replacementIdParamName}"] = replacementId,
            [$"@{currentIdParamName}"] = currentId,
            [$"@{_temporaryDBModel.OrderColumn}"] = targetOrder,
            [$"@{_temporaryDBModel.ModifiedColum}"] = 1
        };

        return new(sql, parameters);
    }

    /// <summary>
    /// Walks descendants breadth-first; each queue entry holds a table, a constraint selecting its
    /// rows by old key and target order, the old id, and the new id its children must be pointed
    /// at.
    /// </summary>
    private async Task UpdateRowChildrenReferenceAsync(TableModel tableModel, DatabaseWrapper database, Guid replacementId, Guid currentId, int targetOrder, CancellationToken token)
    {
        var primaryKeyConstraintName = tableModel.PrimaryKey.Columns.First().Name;
        var currentPrimaryKeyValues = new Dictionary<string, object>
        {
            [primaryKeyConstraintName] = currentId,
            [_temporaryDBModel.OrderColumn] = targetOrder
        };

        // The constraint holds the parent's old key, which is the value child foreign keys still
        // contain when they are queried.
        var primaryKeyConstraintWrapper = new ConstraintWrapper(tableModel.PrimaryKey, currentPrimaryKeyValues);

        var queue = new Queue<(TableModel, ConstraintWrapper, Guid, Guid)>();
        queue.Enqueue((tableModel, primaryKeyConstraintWrapper, currentId, replacementId));

        while (queue.Count > 0)
        {
            var (currentTableModel, currentPrimaryKeyConstraintWrapper, currentOriginalId, currentReplacedId) = queue.Dequeue();
            // The current database is passed as the only candidate, and each returned foreign key
            // carries the database its commands run on.
            var referencingForeignKeys = ReferencesProvider.GetReferencingForeignKeys(currentTableModel, [database]);

            foreach (var referencingForeignKey in referencingForeignKeys)
            {
                var nextTableModel = referencingForeignKey.Model.Table;
                // A child table with no primary key has no key of its own to replace, so only its
                // foreign key is repointed.
                if (nextTableModel.PrimaryKey == null)
                {
                    var keylessCommand = GetKeyReplaceCommand(nextTableModel.Name, referencingForeignKey.Model.Column.Name, currentReplacedId, currentOriginalId, targetOrder);
                    await referencingForeignKey.Database.Handler.ExecuteAsync(referencingForeignKey.Database.Connection, keylessCommand.Sql, keylessCommand.Parameters, token);
                    continue;
                }

                var childPrimaryKeyConstraintName = nextTableModel.PrimaryKey?.Columns.First().Name;

                // The query is built from the parent's old key and target order values held in the
                // constraint.
                var childrenPrimariesCommand = _commandGenerator.GetChildPrimaryKeysFromForeignKey(referencingForeignKey.Model, currentPrimaryKeyConstraintWrapper);
                using var childrenPrimariesReader = await referencingForeignKey.Database.Handler.ExecuteReaderAsync(referencingForeignKey.Database.Connection, childrenPrimariesCommand.Sql,
                    childrenPrimariesCommand.Parameters, null, token);

                while (await childrenPrimariesReader.ReadAsync(token))
                {
                    // Reads the child's current key by the name of the child table's first primary
                    // key column.
                    var childPrimaryId = childrenPrimariesReader.GetGuid(childrenPrimariesReader.GetOrdinal(childPrimaryKeyConstraintName));
                    var newChildPrimaryId = Guid.NewGuid();

                    // One UPDATE renames the child and repoints its foreign key; for example, if
                    // parent A became B, child C becomes D with its foreign key set to B.
                    var updateCommand = GetForeignKeyUpdateCommand(referencingForeignKey.Model, childPrimaryId, newChildPrimaryId, currentReplacedId, targetOrder);
                    await referencingForeignKey.Database.Handler.ExecuteAsync(referencingForeignKey.Database.Connection, updateCommand.Sql, updateCommand.Parameters, token);

                    // Grandchildren still reference the child's old key C, so the next level is
                    // queried by childPrimaryId, not the new one.
                    var nextConstraintWrapper = new ConstraintWrapper(nextTableModel.PrimaryKey, new Dictionary<string, object>
                    {
                        [nextTableModel.PrimaryKey.Columns.First().Name] = childPrimaryId,
                        [_temporaryDBModel.OrderColumn] = targetOrder
                    });

                    queue.Enqueue((nextTableModel, nextConstraintWrapper, childPrimaryId, newChildPrimaryId));
                }
            }
        }
    }

    /// <summary>
    /// Builds a single UPDATE on the child table that changes both its first primary key column and
    /// its foreign key column, matched by the old key pkId and the target order.
    /// </summary>
    private CommandWrapper GetForeignKeyUpdateCommand(ForeignKeyModel foreignKey, Guid pkId, Guid newPkId, Guid newFkId, int targetOrder)
    {
        var foreignKeyConstraintName = foreignKey.Column.Name;
        var primaryKeyConstraintName = foreignKey.Table.PrimaryKey.Columns.First().Name;

        var targetOrderParamName = $"{_temporaryDBModel.OrderColumn}";
        // newFkId fills the foreign key and newPkId the primary key, and the modified marker is
        // set in the same statement.
        var updateParamsClause = $" {foreignKeyConstraintName}=@{nameof(newFkId)}," +
                                 $" {primaryKeyConstraintName}=@{nameof(newPkId)}," +
                                 $" {_temporaryDBModel.ModifiedColum}=@{_temporaryDBModel.ModifiedColum}";
        var whereParamsClause = $"{primaryKeyConstraintName}=@{nameof(pkId)} AND {_temporaryDBModel.OrderColumn}=@{targetOrderParamName}";
        var tableName = foreignKey.Table.Name;

        var sql = $"UPDATE {tableName} " +
                  $"SET {updateParamsClause} " +
                  $"WHERE {whereParamsClause}";

        var parameters = new Dictionary<string, object>
        {
            [$"@{nameof(pkId)}"] = pkId,
            [$"@{nameof(newPkId)}"] = newPkId,
            [$"@{nameof(newFkId)}"] = newFkId,
            [$"@{targetOrderParamName}"] = targetOrder,
            [$"@{_temporaryDBModel.ModifiedColum}"] = 1
        };

        return new(sql, parameters);
    }
}

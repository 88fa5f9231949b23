/*
 * Static helpers that run the merger's row-level queries, building SQL through a CommandGenerator
 * and executing it through a database's Handler and Connection. Small lookups for order numbers
 * and primary keys feed RemoveUniqueIndexesDuplicatesAsync. For each duplicate group of a unique
 * index, it picks one primary key to keep, repoints every referencing foreign key to it, and
 * passes the outcome to a caller-supplied callback. Other helpers repoint foreign keys from one
 * row to another and copy that row's values, walk child tables breadth-first to delete or flag
 * rows, and test whether a key value is already taken. No state is kept between calls; every
 * method works only through its arguments.
 */
using System.Data.Common;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.Shared;
using Valvaria.Project.Database;
using Valvaria.Project.Helpers;
using Constraint = Valvaria.Project.Database.IConstraint;

namespace Valvaria.Merger.ProjectMerge;

/// <summary>
/// Stateless container: every member is static, and callers pass the generator, databases and token
/// each time.
/// </summary>
internal class QueryHelper
{
    /// <summary>
    /// Runs the scalar order-number query built for the constraint and returns it as an int. The
    /// max flag, the undeleted-row priority and the optional expressions all go unchanged to the
    /// generator.
    /// </summary>
    public static async Task<int> GetTargetOrderNumber(
        CommandGenerator commandGenerator,
        DatabaseWrapper database,
        ConstraintWrapper constraint,
        CancellationToken token,
        bool max,
        bool prioritiseUndeletedRows = false,
        IDictionary<string, string>? expressions = null)
    {
        var command = commandGenerator.GetTargetOrderNumberCommand(
            constraint,
            max,
            prioritiseUndeletedRows,
            expressions);
        return await database.Handler.ExecuteScalarAsync<int>(
            database.Connection,
            command.Sql,
            command.Parameters,
            token);
    }


    /// <summary>
    /// Collects the primary key of every row that matches the constraint. A null target order
    /// number is passed, so the query is not narrowed to one order number. The result is empty when
    /// no row matches.
    /// </summary>
    public static async Task<IReadOnlyList<ConstraintWrapper>> GetAllPrimaryKeysAsync(
        CommandGenerator commandGenerator,
        DatabaseWrapper database,
        ConstraintWrapper constraint,
        CancellationToken token,
        IDictionary<string, string>? expressions = null)
    {
        var command = commandGenerator.GetPrimaryKeysCommand(constraint, null, expressions: expressions);
        var result = new List<ConstraintWrapper>();
        using var reader = await database.Handler.ExecuteReaderAsync(
            database.Connection,
            command.Sql,
            command.Parameters,
            token: token);
        // The column list is read once, before the loop, and reused for every row.
        var readerColumns = DatabaseHelpers.GetAllColumns(reader);
        while (await reader.ReadAsync(token))
        {
            // Each row is wrapped with the parent table's primary key model, not the constraint's
            // own model, so callers get primary keys even when the constraint is a unique index.
            result.Add(
                new ConstraintWrapper(
                    constraint.Model.ParentTable.PrimaryKey,
                    DatabaseHelpers.ToDictionary(reader, readerColumns)));
        }

        return result;
    }

    /// <summary>
    /// Same query as GetAllPrimaryKeysAsync, narrowed to one order number, but only the first row
    /// is used. Returns null when nothing matches, which callers treat as "no such row".
    /// </summary>
    public static async Task<ConstraintWrapper?> GetMasterPrimaryKeyAsync(
        CommandGenerator commandGenerator,
        DatabaseWrapper database,
        ConstraintWrapper constraint,
        int targetOrderNumber,
        CancellationToken token,
        bool prioritiseUndeletedRows = false,
        IDictionary<string, string>? expressions = null)
    {
        var command = commandGenerator.GetPrimaryKeysCommand(
            constraint,
            targetOrderNumber,
            prioritiseUndeletedRows,
            expressions);
        using var reader = await database.Handler.ExecuteReaderAsync(
            database.Connection,
            command.Sql,
            command.Parameters,
            token: token);
        var readerColumns = DatabaseHelpers.GetAllColumns(reader);
        if (await reader.ReadAsync(token))
        {
            return new ConstraintWrapper(
                constraint.Model.ParentTable.PrimaryKey,
                DatabaseHelpers.ToDictionary(reader, readerColumns));
        }

        return null;
    }

    /// <summary>
    /// Deletes the rows that match the constraint. targetOrderNumber is passed through as given,
    /// including null.
    /// </summary>
    public static async Task DeleteRowsAsync(
        CommandGenerator commandGenerator,
        DatabaseWrapper database,
        ConstraintWrapper constraint,
        int? targetOrderNumber,
        CancellationToken token)
    {
        var command = commandGenerator.GetDeleteRowsCommand(constraint, targetOrderNumber);
        await database.Handler.ExecuteAsync(
            database.Connection,
            command.Sql,
            command.Parameters,
            token);
    }

    /// <summary>
    /// Deletes only rows whose order number equals the given value. The long is cast to int, so
    /// callers must keep it within int range.
    /// </summary>
    public static async Task DeleteRowAsync(
        CommandGenerator commandGenerator,
        DatabaseWrapper database,
        ConstraintWrapper constraint,
        long orderNumber,
        CancellationToken token)
    {
        var command = commandGenerator.GetDeleteRowsCommand(
            constraint,
            new CommandGenerator.TargetOrderComparisonData((int)orderNumber, ComparisonType.Equal));
        await database.Handler.ExecuteAsync(
            database.Connection,
            command.Sql,
            command.Parameters,
            token);
    }

    /// <summary>
    /// Drains the remaining rows of a reader the caller opened into column-name dictionaries. The
    /// reader is not disposed here, so the caller stays responsible for it.
    /// </summary>
    public static async Task<IReadOnlyList<IDictionary<string, object?>>> ReadAllDataAsync(
        DbDataReader reader,
        CancellationToken token)
    {
        var readerColumns = DatabaseHelpers.GetAllColumns(reader);
        var result = new List<IDictionary<string, object?>>();
        while (await reader.ReadAsync(token))
        {
            result.Add(DatabaseHelpers.ToDictionary(reader, readerColumns));
        }

        return result;
    }

    /// <summary>
    /// For each unique index, reads the groups of duplicate values and settles each group on one
    /// surviving primary key. Databases lists every database whose foreign keys may point at this
    /// table. The callback runs once per group, and only when both the master key and the secondary
    /// key were found.
    /// </summary>
    public static async Task RemoveUniqueIndexesDuplicatesAsync(
        CommandGenerator commandGenerator,
        MergerConfiguration configuration,
        Logger logger,
        LogContext logContext,
        TableWrapper table,
        IReadOnlyList<DatabaseWrapper> databases,
        IReadOnlyList<IndexModel> indexes,
        CancellationToken token,
        bool sourceWins,
        Func<(int TargetOrderNumber, int SecondaryPrimaryKey, ConstraintWrapper Constraint,
                ConstraintWrapper? TargetPrimaryKey, ConstraintWrapper? SecondaryOrderNumber), Task>
            postProcessFunc)
    {
        foreach (var index in indexes)
        {
            // The elapsed logger is created only when the first duplicate appears, so indexes
            // without conflicts log nothing. Its lambda captures conflicts and reports the final
            // count when it is disposed.
            ElapsedLogger? elapsedLogger = null;
            var conflicts = 0;
            // The duplicates command is a plain SQL string, run with null parameters.
            var command = commandGenerator.GetDuplicatesCommand(index, null);
            using var reader = await table.Database.Handler.ExecuteReaderAsync(
                table.Database.Connection,
                command,
                null,
                token: token);
            // Only reader columns that belong to the index are kept, so the constraint carries
            // just the index's values and ignores any extra columns the query returns.
            var readerColumns = DatabaseHelpers
                .GetAllColumns(reader)
                .Where(c => index.Columns.Any(dc => dc.Name == c))
                .ToList();
            while (await reader.ReadAsync(token))
            {
                elapsedLogger ??= logContext.ElapsedLogger(string.Format(
                    ValvaRiaMergerTranslations.RemovingUniqueIndexLog,
                    table.Model.Name,
                    index.Name), () => conflicts + " conflict(s)");
                conflicts += 1;
                var constraint = new ConstraintWrapper(index, DatabaseHelpers.ToDictionary(reader, readerColumns));
                logger.Debug(
                    ValvaRiaMergerTranslations.ResolvingUniqueIndexLog,
                    constraint.Values.ToLoggable());

                // The two order-number lookups differ only in the max flag: sourceWins for the
                // target and !sourceWins for the secondary. Both prioritise undeleted rows.
                var targetOrderNumberTask = GetTargetOrderNumber(
                    commandGenerator,
                    table.Database,
                    constraint,
                    token,
                    sourceWins,
                    true);
                var secondaryOrderNumberTask = GetTargetOrderNumber(
                    commandGenerator,
                    table.Database,
                    constraint,
                    token,
                    !sourceWins,
                    true);
                var allPrimaryKeysTask = GetAllPrimaryKeysAsync(
                    commandGenerator,
                    table.Database,
                    constraint,
                    token);
                // These three queries are independent, so they run together. The key lookups below
                // need both order numbers first.
                await Task.WhenAll(targetOrderNumberTask, secondaryOrderNumberTask, allPrimaryKeysTask);
                var targetOrderNumber = targetOrderNumberTask.Result;
                var secondaryOrderNumber = secondaryOrderNumberTask.Result;
                var allPrimaryKeys = allPrimaryKeysTask.Result;

                // Only the master lookup prioritises undeleted rows; the secondary lookup uses the
                // default false.
                var masterPrimaryKeyTask = GetMasterPrimaryKeyAsync(
                    commandGenerator,
                    table.Database,
                    constraint,
                    targetOrderNumber,
                    token,
                    true);
                var secondaryPrimaryKeyTask = GetMasterPrimaryKeyAsync(
                    commandGenerator,
                    table.Database,
                    constraint,
                    secondaryOrderNumber,
                    token);
                await Task.WhenAll(masterPrimaryKeyTask, secondaryPrimaryKeyTask);
                var masterPrimaryKey = masterPrimaryKeyTask.Result;
                var secondaryPrimaryKey = secondaryPrimaryKeyTask.Result;
                // If either lookup returned no row, the group is skipped: nothing is repointed and
                // the callback is not called.
                if (masterPrimaryKey is not null && secondaryPrimaryKey is not null)
                {
                    // Thanks to short-circuit evaluation, the deleted-flag query runs only when
                    // delete is not available and secondaryOrderNumber is 0 or less. For example,
                    // with IsDeleteAvailable false, secondaryOrderNumber 0 and a secondary row
                    // that is not flagged, preferSecondary is false and the secondary key is kept.
                    var preferSecondary = configuration.IsDeleteAvailable || secondaryOrderNumber > 0
                                          || await IsRowDeletedAsync(
                                              commandGenerator,
                                              table.Database,
                                              table.Model,
                                              secondaryPrimaryKey,
                                              secondaryOrderNumber,
                                              token);
                    // When preferSecondary is true, the master key is the one kept.
                    var finalPrimaryKey = preferSecondary ? masterPrimaryKey : secondaryPrimaryKey;

                    // all references to the rows that will be deleted must be changed to point to the final primary key
                    foreach (var foreignKey in ReferencesProvider.GetReferencingForeignKeys(
                                 table.Model,
                                 databases))
                    {
                        // One timed log scope per foreign key. It reports the running conflict
                        // number, not the final total.
                        using (logContext.ElapsedLogger(string.Format(
                                   ValvaRiaMergerTranslations.QueryHelperUpdatingChildrenLog,
                                   foreignKey.Model.Table.Name,
                                   foreignKey.Model.Column.Name),
                               () => "conflict number " + conflicts))
                        {
                            // Every key in the group except the kept one has its children moved to
                            // the kept key. If the group holds only the kept key, no update runs.
                            foreach (var primaryKey in allPrimaryKeys.Where(pc =>
                                         !ConstraintWrapper.AreEqual(pc, finalPrimaryKey)))
                            {
                                var updateCommand = commandGenerator.GetForeignKeyUpdateCommand(
                                    foreignKey.Model,
                                    finalPrimaryKey,
                                    primaryKey);
                                await foreignKey.Database.Handler.ExecuteAsync(
                                    foreignKey.Database.Connection,
                                    updateCommand.Sql,
                                    updateCommand.Parameters,
                                    token);
                            }
                        }
                    }

                    // The tuple is passed by position: target order number, secondary order
                    // number, constraint, master key, then secondary key. The element names in the
                    // delegate type do not match these values.
                    await postProcessFunc.Invoke((
                        targetOrderNumber,
                        secondaryOrderNumber,
                        constraint,
                        masterPrimaryKey,
                        secondaryPrimaryKey));
                }
            }

            // Disposing closes the timed log for this index. Setting it to null ensures the next
            // index starts its own logger.
            elapsedLogger?.Dispose();
            elapsedLogger = null;
        }
    }

    /// <summary>
    /// Picks how a child row is removed. A permanent delete always deletes. Otherwise a table with
    /// an is-deleted column is flagged, and a table without one loses only its rows with a non-zero
    /// order number.
    /// </summary>
    private static CommandWrapper? GenerateDeleteOrSetAsDeletedCommand(
        CommandGenerator commandGenerator,
        ForeignKeyModel foreignKeyModel,
        ConstraintWrapper parentConstraint,
        bool isPermanentDelete)
    {
        if (isPermanentDelete)
        {
            return commandGenerator.GetForeignKeyDeleteCommand(foreignKeyModel, parentConstraint);
        }

        if (foreignKeyModel.Table.IsDeletedColumn is not null)
        {
            return commandGenerator.GetForeignKeySetAsDeletedCommand(foreignKeyModel, parentConstraint);
        }

        return commandGenerator.GetForeignKeyDeleteNonZeroOrderRowsCommand(foreignKeyModel, parentConstraint);
    }

    // check if the row was already set as deleted
    // if the table has no deleted column, the row can't be deleted
    public static async Task<bool> IsRowDeletedAsync(
        CommandGenerator commandGenerator,
        DatabaseWrapper database,
        TableModel table,
        ConstraintWrapper primaryKey,
        int? targetOrderNumber,
        CancellationToken token)
    {
        // A table without an is-deleted column is reported as not deleted without querying at all.
        if (table.IsDeletedColumn is null)
        {
            return false;
        }

        // Only the is-deleted column is selected, for the given key and order number. A null order
        // number goes to the generator unchanged.
        var command = commandGenerator.GetRowCommand(primaryKey, targetOrderNumber, [table.IsDeletedColumn.Name]);
        var result = await database.Handler.ExecuteScalarAsync<object>(
            database.Connection,
            command.Sql,
            command.Parameters,
            token);

        // Any value the scalar query returns counts as deleted; a null result, such as no matching
        // row, does not.
        return result is not null;
    }

    /// <summary>
    /// In-memory version of IsRowDeletedAsync for a row that has already been read. A missing
    /// column, null or DBNull means not deleted. Any other value, even 0 or false, means deleted.
    /// </summary>
    public static bool IsRowDeleted(TableModel table, IReadOnlyDictionary<string, object?> row)
    {
        if (table.IsDeletedColumn is null)
        {
            return false;
        }

        var deleted = row.GetValueOrDefault(table.IsDeletedColumn.Name);
        return deleted != DBNull.Value && deleted is not null;
    }

    /// <summary>
    /// Makes the master row take over from the secondary row. First every referencing foreign key,
    /// in all the given databases, is repointed from the secondary key to the master key. Then the
    /// secondary row's values at its order number are written onto the master row at its order
    /// number.
    /// </summary>
    public static async Task SwitchForeignKeysAndUpdateRowAsync(
        CommandGenerator commandGenerator,
        TableWrapper table,
        IReadOnlyList<DatabaseWrapper> databases,
        ConstraintWrapper masterConstraint,
        ConstraintWrapper secondaryConstraint,
        long masterOrderNumber,
        long secondaryOrderNumber,
        Logger logger,
        LogContext logContext,
        CancellationToken token)
    {
        foreach (var foreignKey in ReferencesProvider.GetReferencingForeignKeys(
                     table.Model,
                     databases))
        {
            // A separate timed log scope for each foreign key, closed at the end of each loop
            // pass.
            using var _ = logContext.ElapsedLogger(string.Format(
                ValvaRiaMergerTranslations.QueryHelperUpdatingChildrenLog,
                foreignKey.Model.Table.Name,
                foreignKey.Model.Column.Name));
            var updateCommand = commandGenerator.GetForeignKeyUpdateCommand(
                foreignKey.Model,
                masterConstraint,
                secondaryConstraint);
            await foreignKey.Database.Handler.ExecuteAsync(
                foreignKey.Database.Connection,
                updateCommand.Sql,
                updateCommand.Parameters,
                token);
        }

        // Passing null selects the whole row, so every column is available for the differential
        // update.
        var lowerRowCommand = commandGenerator.GetRowCommand(secondaryConstraint, secondaryOrderNumber, null);

        // read the lower row values
        using var reader = await table.Database.Handler.ExecuteReaderAsync(
            table.Database.Connection,
            lowerRowCommand.Sql,
            lowerRowCommand.Parameters,
            token: token);
        var readerColumns = DatabaseHelpers.GetAllColumns(reader);
        await reader.ReadAsync(token);
        // The dictionary is built from the row the reader is on after its single read.
        var row = DatabaseHelpers.ToDictionary(reader, readerColumns);

        // update the higher row with the values of lower row
        var updateRowCommand =
            commandGenerator.GetRowDifferentialUpdateCommand(masterConstraint, masterOrderNumber, row);
        await table.Database.Handler.ExecuteAsync(
            table.Database.Connection,
            updateRowCommand.Sql,
            updateRowCommand.Parameters,
            token);
    }

    /// <summary>
    /// Wrapper that runs the cascade with permanent deletion.
    /// </summary>
    public static Task CascadeDeleteRowChildrenAsync(
        TableModel tableModel,
        DatabaseWrapper database,
        CommandGenerator commandGenerator,
        ConstraintWrapper constraint,
        CancellationToken token)
    {
        return CascadeRowChildrenAsync(tableModel, database, commandGenerator, constraint, true, token);
    }

    /// <summary>
    /// Wrapper that runs the cascade without permanent deletion: rows are flagged as deleted where
    /// possible, or rows with a non-zero order number are deleted.
    /// </summary>
    public static Task CascadeSetRowAsDeletedChildrenAsync(
        TableModel tableModel,
        DatabaseWrapper database,
        CommandGenerator commandGenerator,
        ConstraintWrapper constraint,
        CancellationToken token)
    {
        return CascadeRowChildrenAsync(tableModel, database, commandGenerator, constraint, false, token);
    }

    /// <summary>
    /// Walks the reference tree breadth-first, starting from one row. Each queued entry is a table
    /// and a key. Every foreign key that references the current table in this database is handled:
    /// its child keys are queued, then its rows are removed or flagged.
    /// </summary>
    public static async Task CascadeRowChildrenAsync(
        TableModel tableModel,
        DatabaseWrapper database,
        CommandGenerator commandGenerator,
        ConstraintWrapper constraint,
        bool isPermanentDelete,
        CancellationToken token)
    {
        var queue = new Queue<(TableModel WrapperTable, ConstraintWrapper WrapperWrapperPk)>();
        queue.Enqueue((tableModel, constraint));
        while (queue.Count > 0)
        {
            (TableModel currentTable, ConstraintWrapper currentConstraint) = queue.Dequeue();
            // Only this database is searched for references, unlike the merge helpers, which
            // search a list of databases.
            foreach (var foreignKey in ReferencesProvider.GetReferencingForeignKeys(
                         currentTable,
                         [database]))
            {
                TableModel childTableModel = foreignKey.Model.Table;
                var selectCommand =
                    commandGenerator.GetChildPrimaryKeysFromForeignKey(foreignKey.Model, currentConstraint);

                // Child keys are read before the removal command runs, so the keys for the next
                // level are captured before those rows are deleted or changed. The reader is
                // closed before the removal runs.
                using (var reader = await database.Handler.ExecuteReaderAsync(
                           database.Connection,
                           selectCommand.Sql,
                           selectCommand.Parameters,
                           token: token))
                {
                    var readerColumns = DatabaseHelpers.GetAllColumns(reader);
                    while (await reader.ReadAsync(token))
                    {
                        var child = new ConstraintWrapper(
                            childTableModel.PrimaryKey,
                            DatabaseHelpers.ToDictionary(reader, readerColumns));
                        queue.Enqueue((childTableModel, child));
                    }
                }

                var removalCommand =
                    GenerateDeleteOrSetAsDeletedCommand(
                        commandGenerator,
                        foreignKey.Model,
                        currentConstraint,
                        isPermanentDelete);
                // When the builder returns null, that foreign key is skipped, but its children
                // stay queued.
                if (removalCommand is not null)
                {
                    await foreignKey.Database.Handler.ExecuteAsync(
                        foreignKey.Database.Connection,
                        removalCommand.Sql,
                        removalCommand.Parameters,
                        token);
                }
            }
        }
    }

    /// <summary>
    /// Reports whether a value is already present in a unique column. The parameter dictionary must
    /// contain a key named exactly like the column, because the SQL uses @ followed by the column
    /// name. The handler's case-insensitive expression is appended to the WHERE clause.
    /// </summary>
    public static bool CheckKeyIsUsed(
        MergerConfiguration configuration,
        DatabaseWrapper database,
        string tableName,
        string uniqueColumnName,
        Dictionary<string, object> newKeyParameter)
    {
        var isUsed = database.Handler.ExecuteScalar<int>(
                         database.Connection,
                         $"SELECT count(1) " +
                         $"FROM {tableName} " +
                         $"WHERE {uniqueColumnName} = @{uniqueColumnName}" +
                         database.Handler.Address.CaseInsensitiveExpression,
                         newKeyParameter)
                     > 0;
        // A second check is made only when the value is not already found, CopyDuplicatedDataOnly
        // efficiency is set and the merge targets an existing project. In that case the target
        // project's user database is also searched, because data copied there can also hold the
        // value.
        if (!isUsed && configuration.Options.Efficiency == MergerEfficiency.CopyDuplicatedDataOnly
                    && configuration.NewProject.Target == MergerTarget.ExistingProject)
        {
            // A separate connection to the target user database is opened for this one count and
            // disposed right after.
            using (var connection = configuration.TargetProject.UserDatabase.CreateConnection())
            {
                var concatOperator = CommandGenerator.GetConcatOperator(database.Handler.Address.Type);
                // The OR-assignment means a hit in either database makes the key count as used.
                isUsed |= configuration.TargetProject.UserDatabase.ExecuteScalar<int>(
                              connection,
                              $"SELECT count(1) " +
                              $"FROM {tableName} " +
                              $"WHERE {uniqueColumnName} = @{uniqueColumnName}" +
                              configuration.TargetProject.UserDatabase.Address.CaseInsensitiveExpression,
                              newKeyParameter)
                          > 0;
            }
        }

        return isUsed;
    }
}

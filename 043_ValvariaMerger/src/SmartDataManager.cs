/*
 * Writes merged rows from the temporary project into a target project without clearing it first.
 * For each table in the target model's write order, new rows are bulk-copied from the temporary
 * database. Rows marked as updated, duplicated, modified or geometry-updated are then applied one
 * at a time as UPDATE statements matched on each unique index and on the primary key. The
 * temporary order and modification columns decide which rows take which path, and they are never
 * written to the target.
 */
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.Shared;
using Valvaria.Project;
using Valvaria.Project.Database;
using Valvaria.Project.Helpers;
using Valvaria.Project.Model;

namespace Valvaria.Merger;

internal class SmartDataManager
{
    private readonly CommandGenerator _commandGenerator;
    private readonly RelevantTableModelWrapper _relevantTables;
    private readonly TemporaryDatabaseModel _temporaryDBModel;
    private readonly LogContext _logContext;
    private readonly Logger _logger;

    public SmartDataManager(TemporaryDatabaseModel temporaryDBModel, RelevantTableModelWrapper relevantTables,
        LogContext logContext)
    {
        _temporaryDBModel = temporaryDBModel;
        _commandGenerator = new CommandGenerator(temporaryDBModel);
        _relevantTables = relevantTables;
        _logContext = logContext;
        _logger = Logger.Get<SmartDataManager>(logContext);
    }

    /// <summary>
    /// The meta database is copied before the user database, both through the same bulk copy.
    /// </summary>
    public async Task CopyProjectAsync(IBulkCopy bulkCopy, IValvariaProject project, IValvariaProject targetProject,
        CancellationToken token)
    {
        await CopyDatabaseAsync(bulkCopy, project.MetaDatabase, targetProject.MetaDatabase, token);
        await CopyDatabaseAsync(bulkCopy, project.UserDatabase, targetProject.UserDatabase, token);
    }

    private async Task CopyDatabaseAsync(IBulkCopy bulkCopy, IDatabaseHandler database,
        IDatabaseHandler targetDatabase, CancellationToken token)
    {
        // Two connections stay open for the whole database copy: one reads the temporary data and
        // the other writes to the target.
        await using var connection = database.CreateConnection();
        await using var targetConnection = targetDatabase.CreateConnection();
        await connection.OpenAsync(token);
        await targetConnection.OpenAsync(token);
        foreach (var tableName in targetDatabase.Model.GetTableNamesInWriteOrder().ToList())
        {
            // Counting first lets empty tables skip both phases.
            var count = (await database.QueryAsync<int>(connection, "SELECT COUNT(*) FROM " + tableName,
                token: token)).Single();
            if (count == 0)
            {
                // Nothing to merge from this table
                _logger.Debug(ValvaRiaMergerTranslations.SmartTableEmptyLog, tableName, database.Address.ShortName);
                continue;
            }

            // First throws when the source model lacks a table that the target model has.
            var table = targetDatabase.Model.Tables.First(t => t.Name == tableName);
            var sourceTable = database.Model.Tables.First(t => t.Name == tableName);

            // Only columns that both tables share are kept, minus the two temporary columns; for
            // example, target A,B,C and source A,C,TMP_ORDER give A,C.
            var columns = table.Columns.Select(c => c.Name)
                .Except([_temporaryDBModel.OrderColumn, _temporaryDBModel.ModifiedColum])
                .Intersect(sourceTable.Columns.Select(c => c.Name))
                .ToList();
            var columnNamesStr = string.Join(",", columns);

            // --- Phase 1: Insert new records (TMP_ORDER > 0, TMP_MODIFIED is neither MODIFIED nor UPDATED_GEOMETRY) ---
            var insertFilter = $"{_temporaryDBModel.OrderColumn} > 0 AND " +
                               $"{_temporaryDBModel.ModifiedColum} <> {(int)ModificationType.MODIFIED} AND " +
                               $"{_temporaryDBModel.ModifiedColum} <> {(int)ModificationType.UPDATED_GEOMETRY}";
            var insertSql = $"SELECT {columnNamesStr} FROM {tableName} WHERE {insertFilter}";

            using (_logContext.ElapsedLogger(
                       string.Format(ValvaRiaMergerTranslations.CopyingSourceLog, tableName, database.Address.ShortName)))
            {
                await using var reader = await database.ExecuteReaderAsync(connection, insertSql,
                    token: token);
                await bulkCopy.CopyAsync(table, columns, reader, targetConnection, token);
            }

            // --- Phase 2: Update existing records ---
            var updateFilter = $"({_temporaryDBModel.OrderColumn} = 0 AND {_temporaryDBModel.ModifiedColum} = {(int)ModificationType.UPDATED})" +
                               $" OR " +
                               $"({_temporaryDBModel.OrderColumn} = 0 AND {_temporaryDBModel.ModifiedColum} = {(int)ModificationType.DUPLICATED})" +
                               $" OR " +
                               $"({_temporaryDBModel.OrderColumn} > 0 AND {_temporaryDBModel.ModifiedColum} = {(int)ModificationType.MODIFIED})" +
                               $" OR " +
                               $"({_temporaryDBModel.OrderColumn} >= 0 AND {_temporaryDBModel.ModifiedColum} = {(int)ModificationType.UPDATED_GEOMETRY})";
            // The modification column is read with the data to choose the update form for each
            // row; ascending order means rows with higher order values update last, so their
            // values are the ones that remain.
            var updateSql =
                $"SELECT {columnNamesStr},{_temporaryDBModel.ModifiedColum} FROM {tableName} WHERE {updateFilter} ORDER BY {_temporaryDBModel.OrderColumn}";
            int updatesCount = 0;
            using (_logContext.ElapsedLogger(
                       string.Format(ValvaRiaMergerTranslations.PerformingUpdatesLog, tableName, database.Address.ShortName),
                       () => $"{updatesCount} update(s)"))
            {
                await using var readerForUpdates = await database.ExecuteReaderAsync(connection, updateSql,
                    token: token);
                var readerColumns = readerForUpdates.GetAllColumns();

                while (await readerForUpdates.ReadAsync(token))
                {
                    updatesCount++;
                    var columnValues = readerForUpdates.ToDictionary(readerColumns);
                    var columnTypes = table.Columns.ToDictionary(c => c.Name, c => c.Type);
                    var modificationType =
                        (ModificationType)TemporaryDatabaseModel.GetTemporaryColumnValue(
                            columnValues[_temporaryDBModel.ModifiedColum])!;
                    // UPDATED and UPDATED_GEOMETRY rows set only the columns listed for this table
                    // in the relevant tables, which must then contain the table name; other types
                    // set every shared non-key column.
                    var relevantTablesOnly = modificationType == ModificationType.UPDATED || modificationType == ModificationType.UPDATED_GEOMETRY;
                    var columnNames = columns.Where(l => !table.PrimaryKey.Columns.Any(r => r.Name.Equals(l)))
                        .Where(c => !relevantTablesOnly || _relevantTables[tableName].ColumnNames.Contains(c))
                        .ToList();
                    // One UPDATE is sent for each unique index and then one for the primary key,
                    // each matching on that constraint's columns with the values from this row.
                    foreach (var constraint in  ReferencesProvider.GetUniqueIndexes(table, false).Cast<IConstraint>()
                                                         .Concat([table.PrimaryKey]))
                    {
                        var constraintWrapper = new ConstraintWrapper(constraint, columnValues);
                        var condition = _commandGenerator.GetUpdateDatabseCondition(constraintWrapper);
                        // For DUPLICATED rows, COALESCE keeps the target's value wherever the
                        // row's value is null; for example, NAME=COALESCE(@NAME,NAME) leaves NAME
                        // unchanged when @NAME is null. Other types overwrite with the row's
                        // value, nulls included.
                        var updateCommand =
                            $"UPDATE {tableName} " +
                            $"SET {String.Join(",", columnNames.Select(c => 
                                modificationType == ModificationType.DUPLICATED 
                                ? $"{c}=COALESCE(@{c},{c})" 
                                : $"{c}=@{c}"))} " +
                            $"WHERE {condition}";
                        // Row values and target column types are passed as parameters keyed by
                        // column name.
                        await targetDatabase.ExecuteAsync(targetConnection, updateCommand, columnValues, columnTypes,
                            token);
                    }
                }
            }
        }
    }
}

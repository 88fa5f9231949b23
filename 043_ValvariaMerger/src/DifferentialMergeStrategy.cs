/*
 * Merges duplicates in one named table whose rows are matched on a configured set of unique
 * columns. Instead of simply dropping duplicate rows, their values are written onto the kept row
 * as differential updates. The constructor fixes the table and columns and exposes them as the
 * single relevant table. GetDuplicatesQueryCondition builds an equality condition on those columns
 * for that table only. RemoveDuplicatesAsync stores per-run state and passes an in-memory unique
 * index to QueryHelper. Its callback reads the matching rows, updates the kept row, then deletes
 * or marks deleted the merged rows and any extra duplicates of the same order number.
 */
using System.Data;
using System.Data.Common;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.Shared;
using Valvaria.Project;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Helpers;
using Valvaria.Project.Model;

namespace Valvaria.Merger
{
    public class DifferentialMergeStrategy : IMergeStrategy
    {
        /// <summary>
        /// Table and columns are fixed at construction and reused across runs; the per-run fields
        /// below are replaced on every RemoveDuplicatesAsync call.
        /// </summary>
        private readonly string _tableName;
        private readonly IReadOnlyList<string> _uniqueColumns;

        private TemporaryDatabaseModel _temporaryDBModel;
        private CommandGenerator _commandGenerator;
        private MergerConfiguration _configuration;
        private LogContext _logContext;
        private Logger _logger;

        public DifferentialMergeStrategy(string tableName, params string[] uniqueColumns)
        {
            _tableName = tableName;
            _uniqueColumns = uniqueColumns;

            // The single relevant table pairs the configured table name with its unique columns.
            RelevantTables = [new RelevantTableModel(tableName, uniqueColumns)];
        }

        public IReadOnlyList<RelevantTableModel> RelevantTables { get; }

        public double StrategyProgressContribution => 5.6;

        public Task RemoveDuplicatesAsync(ProjectWrapper temporaryProject, TemporaryDatabaseModel temporaryDBModel, MergerConfiguration configuration, CancellationToken token)
        {
            _temporaryDBModel = temporaryDBModel;
            _commandGenerator = new CommandGenerator(temporaryDBModel);
            _configuration = configuration;
            _logContext = configuration.LogContext;
            _logger = Logger.Get<DifferentialMergeStrategy>(configuration.LogContext);

            _logger.Info(
                    ValvaRiaMergerTranslations.DifferentialMergeStrategyLog,
                    nameof(DifferentialMergeStrategy),
                    _tableName
                );

            _logger.Debug(
                ValvaRiaMergerTranslations.DifferentialMergeStrategyDetailsLog,
                nameof(DifferentialMergeStrategy),
                _tableName,
                string.Join(", ", _uniqueColumns)
            );

            // The table model and rows come from the user database; the meta database goes to
            // QueryHelper alongside it.
            return MergeTableDuplicatesAsync(temporaryProject.UserDatabase, temporaryProject.MetaDatabase, token);
        }

        public CommandWrapper GetDuplicatesQueryCondition(TableModel table, IDictionary<string, object> row, DatabaseType databaseType)
        {
            // This merge strategy handles a single unique table, hence it provides an explicit condition
            if (!table.Name.Equals(_tableName, StringComparison.InvariantCultureIgnoreCase))
            {
                return null;
            }

            // For unique columns A and B this yields the compare for A, then " AND ", then the
            // compare for B; a column missing from the table fails in the indexer.
            string condition = string.Join(" AND ", _uniqueColumns.Select(c => CommandGenerator.GetColumnCompare(table[c])));

            return new CommandWrapper(condition);
        }

        private async Task MergeTableDuplicatesAsync(DatabaseWrapper database, DatabaseWrapper metaDatabase, CancellationToken token)
        {
            TableModel tableModel = database.Model[_tableName];
            ColumnModel[] uniqueColumns = [.. _uniqueColumns.Select(c => tableModel[c])];
            // This unnamed, unique index exists only in memory, describing the configured columns
            // so QueryHelper can search for duplicates on them.
            var uniqueIndex = new IndexModel(tableModel, "", uniqueColumns, true);

            List<string> readerColumns = [];
            await QueryHelper.RemoveUniqueIndexesDuplicatesAsync(
                _commandGenerator,
                _configuration,
                _logger,
                _logContext,
                new TableWrapper(tableModel, database),
                [metaDatabase, database],
                [uniqueIndex],
                token,
                false,
                async ((int narrowestTargetOrderNumber, int widestTargetOrderNumber, ConstraintWrapper mergedWithConstraint, ConstraintWrapper primaryConstraint, ConstraintWrapper? minOrderDuplicateConstraint) context) =>
                {
                        // Each callback logs the merged-with constraint values at debug level
                        // before deciding whether to merge.
                        _logger.Debug(
                            ValvaRiaMergerTranslations.ResolvingDuplicatesDifferentialLog,
                            _tableName,
                            context.mergedWithConstraint.Values.ToLoggable()
                        );

                        // The order-0 lookup runs only when both order numbers are the same
                        // positive value, such as 3 and 3; with 0 and 0, or 2 and 5, processing
                        // continues straight to the merge.
                        if (context.narrowestTargetOrderNumber > 0 && context.narrowestTargetOrderNumber == context.widestTargetOrderNumber)
                        {
                            ConstraintWrapper? masterPk0 = await QueryHelper.GetMasterPrimaryKeyAsync(_commandGenerator, database, context.mergedWithConstraint, 0, token, false);
                            if (masterPk0 != null && ConstraintWrapper.AreEqual(masterPk0, context.primaryConstraint))
                            {
                                // In the meantime this mergedWithConstraint has been merged with a row with OrderNumber 0
                                return;
                            }
                        }

                        // The deleted state of the primary row at the narrowest order number is
                        // checked once here, then compared against each candidate row below.
                        bool isMasterDeleted = await QueryHelper.IsRowDeletedAsync(_commandGenerator, database, tableModel, context.primaryConstraint, context.narrowestTargetOrderNumber, token);

                        await ProcessAndMergeDuplicateRowsAsync(database, tableModel, context, readerColumns, isMasterDeleted, token);
                }
            );
        }

        private async Task ProcessAndMergeDuplicateRowsAsync(DatabaseWrapper database, TableModel tableModel, (int narrowestTargetOrderNumber, int widestTargetOrderNumber, ConstraintWrapper mergedWithConstraint, ConstraintWrapper primaryConstraint, ConstraintWrapper? minOrderDuplicateConstraint) context, List<string> readerColumns, bool isMasterDeleted, CancellationToken token)
        {
            // The rows count as merged from another project when the lowest-order duplicate is the
            // primary row itself.
            bool isMergedFromAnotherProject = context.minOrderDuplicateConstraint != null && ConstraintWrapper.AreEqual(context.primaryConstraint, context.minOrderDuplicateConstraint);
            // Equal order numbers, or a merge from another project, read every row matching the
            // merged constraint at the widest order number. Otherwise the primary row is excluded;
            // for example, with narrowest 1 and widest 4, the query returns the order-4 matches
            // other than the primary row.
            CommandWrapper basePkRows = context.narrowestTargetOrderNumber == context.widestTargetOrderNumber || isMergedFromAnotherProject
                ? _commandGenerator.GetRowCommand(context.mergedWithConstraint, context.widestTargetOrderNumber)
                : GetRowForDifferentialUpdateCommand(context.mergedWithConstraint, context.primaryConstraint, context.widestTargetOrderNumber);
            using (DbDataReader reader = await database.Handler.ExecuteReaderAsync(database.Connection, basePkRows.Sql, basePkRows.Parameters, token: token))
            {
                // The column list is read once from the first reader whenever the list passed in
                // is empty.
                if (!readerColumns.Any())
                {
                    readerColumns = reader.GetAllColumns().ToList();
                }

                var intraProjectDuplicatePks = new List<ConstraintWrapper>();

                while (await reader.ReadAsync(token))
                {
                    var sourceRow = reader.ToDictionary(readerColumns);
                    bool isTargetDeleted = QueryHelper.IsRowDeleted(tableModel, sourceRow);

                    var sourcePrimaryKey = new ConstraintWrapper(context.mergedWithConstraint.Model, sourceRow);
                    // Primary-key values are picked from the row by case-insensitive column name;
                    // First throws if a key column is absent from the row.
                    var sourceUniqueKeyValues = tableModel.PrimaryKey.Columns.ToDictionary(c => c.Name, c => sourceRow.First(kv => kv.Key.Equals(c.Name, StringComparison.OrdinalIgnoreCase)).Value);
                    var sourceUniqueKey = new ConstraintWrapper(tableModel.PrimaryKey, sourceUniqueKeyValues);

                    // A missing or null order column converts to 0.
                    int sourceOrderNumber = Convert.ToInt32(sourceRow.GetValueOrDefault(_temporaryDBModel.OrderColumn));

                    // If we have more duplicates in this ordernr...
                    if (!ConstraintWrapper.AreEqual(sourceUniqueKey, context.primaryConstraint) && sourceOrderNumber == context.narrowestTargetOrderNumber)
                    {
                        intraProjectDuplicatePks.Add(sourceUniqueKey);
                    }

                    // if the deleted states of the rows don't match we don't update it
                    if (isMasterDeleted == isTargetDeleted)
                    {
                        // The update is keyed by the merged constraint's columns at the narrowest
                        // order number and carries all of the source row's values.
                        var updateCmd = _commandGenerator.GetRowDifferentialUpdateCommand(sourcePrimaryKey, context.narrowestTargetOrderNumber, sourceRow);
                        await database.Handler.ExecuteAsync(database.Connection, updateCmd.Sql, updateCmd.Parameters, token);
                    }
                }

                // After all updates, the merged rows at the narrowest order number are deleted, or
                // marked deleted when deleting is not available.
                if (_configuration.IsDeleteAvailable)
                {
                    await QueryHelper.DeleteRowsAsync(_commandGenerator, database, context.mergedWithConstraint, context.narrowestTargetOrderNumber, token);
                }
                else
                {
                    CommandWrapper setAsDeletedCmd = _commandGenerator.GetSetRowsAsDeletedCommand(context.mergedWithConstraint, context.narrowestTargetOrderNumber);
                    await database.Handler.ExecuteAsync(database.Connection, setAsDeletedCmd.Sql, setAsDeletedCmd.Parameters, token);
                }

                foreach (ConstraintWrapper constraint in intraProjectDuplicatePks)
                {
                    // Unlike the step above, these commands are built without an order number.
                    CommandWrapper cmd = _configuration.IsDeleteAvailable
                        ? _commandGenerator.GetDeleteRowsCommand(constraint)
                        : _commandGenerator.GetSetRowsAsDeletedCommand(constraint);
                    await database.Handler.ExecuteAsync(database.Connection, cmd.Sql, cmd.Parameters, token);
                }
            }
        }

        /// <summary>
        /// Selects every column of the constraint's table for rows matching primaryConstraint. It
        /// can optionally exclude rows matching excludeConstraint and restrict the result to one
        /// order number. Exclusion parameters carry an "excl_" prefix so they don't collide with
        /// same-named primary parameters.
        /// </summary>
        private CommandWrapper GetRowForDifferentialUpdateCommand(ConstraintWrapper primaryConstraint, ConstraintWrapper? excludeConstraint = null, long? targetOrderNumber = default)
        {
            // Here we have to select the unique columns only to avoid ON CONFLICT update errors
            string conditionStr = CommandGenerator.GetConstraintConditionStr(primaryConstraint);
            var parameters = new Dictionary<string, object>(primaryConstraint.Values);

            if (excludeConstraint != null)
            {
                // ensure having the same table
                var primaryTableName = primaryConstraint.Model.ParentTable.Name;
                var excludeTableName = excludeConstraint.Model.ParentTable.Name;
                // Both constraints must belong to the same table, compared ignoring case, or an
                // InvalidOperationException is thrown before any SQL is built.
                if (!primaryTableName.Equals(excludeTableName, StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new InvalidOperationException($"Constraint table mismatch: '{primaryTableName}' and '{excludeTableName}'.");
                }

                string excludeCondition = CommandGenerator.GetConstraintConditionStr(excludeConstraint, "excl_");
                conditionStr += $" AND NOT ({excludeCondition})";
                foreach (var kvp in excludeConstraint.Values)
                {
                    parameters["excl_" + kvp.Key] = kvp.Value;
                }
            }

            if (targetOrderNumber != null)
            {
                // The order number goes straight into the SQL text rather than into a parameter;
                // for example, 2 adds " AND " plus the order column plus "=2".
                conditionStr += $" AND {_temporaryDBModel.OrderColumn}={targetOrderNumber}";
            }

            string cmd = $"SELECT * FROM {primaryConstraint.Model.ParentTable.Name} WHERE {conditionStr}";
            return new CommandWrapper(cmd, parameters);
        }
    }
}

/*
 * Removes duplicate rows from a temporary project's meta and user databases, one table at a time
 * in write order. RemoveDuplicatesAsync must run first, because it stores the model, command
 * generator, configuration and loggers in fields that every private step reads. For each database,
 * singleton tables are first collapsed onto one master row. Then each table's primary-key
 * duplicates go to the injected conflict resolver. Its unique-index duplicates go to QueryHelper,
 * with a callback that either deletes rows or marks them deleted, depending on the configuration.
 */
using System.Data;
using System.Data.Common;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Merger.Shared;
using Valvaria.Project;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Helpers;
using Valvaria.Project.Model;

namespace Valvaria.Merger
{
    internal class DefaultMergeStrategy : IMergeStrategy
    {
        /// <summary>
        /// These per-run fields are assigned at the start of RemoveDuplicatesAsync, not in the
        /// constructor, so they stay null until the first run; two concurrent runs on one instance
        /// would overwrite each other's state.
        /// </summary>
        private CommandGenerator _commandGenerator;
        private TemporaryDatabaseModel _temporaryDBModel;
        private MergerConfiguration _configuration;
        private LogContext _logContext;
        private Logger _logger;

        private readonly IPrimaryKeyConflictResolver _primaryKeyConflictResolver;

        public double StrategyProgressContribution => 31.9;

        /// <summary>
        /// Works on the keys and unique indexes the schema (and the references provider) already
        /// makes relevant, so it adds no tables of its own.
        /// </summary>
        public IReadOnlyList<RelevantTableModel> RelevantTables => [];

        /// <summary>
        /// Its duplicates are the primary key and unique index matches, which the duplicated-target
        /// copy builds itself; no further condition.
        /// </summary>
        public CommandWrapper? GetDuplicatesQueryCondition(TableModel table, IDictionary<string, object> row, DatabaseType databaseType) => null;

        public DefaultMergeStrategy(IPrimaryKeyConflictResolver primaryKeyConflictResolver)
        {
            _primaryKeyConflictResolver = primaryKeyConflictResolver;
        }

        public async Task RemoveDuplicatesAsync(ProjectWrapper temporaryProject, TemporaryDatabaseModel temporaryDBModel, MergerConfiguration configuration, CancellationToken token)
        {
            _temporaryDBModel = temporaryDBModel;
            _commandGenerator = new CommandGenerator(temporaryDBModel);
            _configuration = configuration;
            _logContext = configuration.LogContext;
            _logger = Logger.Get<DefaultMergeStrategy>(configuration.LogContext);

            _logger.Info(
                    ValvaRiaMergerTranslations.DefaultMergeStrategyyLog,
                    nameof(DefaultMergeStrategy)
                );

            // The resolver is handed this run's logger before any ResolveAsync call, so its output
            // lands in the same log context.
            _primaryKeyConflictResolver.SetLogger(_logger);

            // The meta database is processed before the user database, and this same pair is
            // passed on so that foreign-key updates and unique-index checks can reach across both.
            var databases = new[] { temporaryProject.MetaDatabase, temporaryProject.UserDatabase };

            foreach (var database in databases)
            {
                // Singleton tables of this database are collapsed before the per-table pass over
                // the same database.
                await ClearSingletonTablesAsync(database, databases, token);

                // Models are reordered to follow GetTableNamesInWriteOrder; First throws if a name
                // in that order has no matching table model.
                var tables = database.Model
                    .GetTableNamesInWriteOrder()
                    .Select(n => database.Model.Tables.First(t => t.Name == n))
                    .ToList();

                foreach (var tableModel in tables)
                {
                    var table = new TableWrapper(tableModel, database);
                    // Primary-key duplicates are resolved before unique-index duplicates for each
                    // table; UseAddOnlyMerging is passed on as the flag that skips weak unique
                    // indexes.
                    await RemovePrimaryKeyDuplicatesAsync(table, token);
                    await RemoveUniqueIndexesDuplicatesAsync(table, databases, token, configuration.Options.UseAddOnlyMerging);
                }
            }
        }

        private async Task RemovePrimaryKeyDuplicatesAsync(TableWrapper table, CancellationToken token)
        {
            // A table without a primary key skips only this pass; its unique indexes are still
            // processed afterwards.
            if (table.Model.PrimaryKey is null)
            {
                return;
            }

            // The elapsed logger is created on the first duplicate row, so a table with no
            // conflicts writes no timing entry; its closure reads the final conflicts count when
            // it is disposed.
            ElapsedLogger? logger = null;
            int conflicts = 0;

            string cmd = _commandGenerator.GetDuplicatesCommand(table.Model.PrimaryKey);

            using (DbDataReader reader = await table.Database.Handler.ExecuteReaderAsync(table.Database.Connection, cmd, token: token))
            {
                var readerColumns = reader.GetAllColumns();
                while (await reader.ReadAsync(token))
                {
                    logger ??= _logContext.ElapsedLogger(
                        $"{string.Format(ValvaRiaMergerTranslations.RemovingPrimaryKeyDuplicatesLog, table.Model.Name)}",
                        () => $"{conflicts} conflict(s)"
                    );

                    conflicts++;
                    // Each row of the duplicates query counts as one conflict, keyed by the
                    // primary-key column values read from that row.
                    var constraint = new ConstraintWrapper(table.Model.PrimaryKey, reader.ToDictionary(readerColumns));

                    _logger.Debug(ValvaRiaMergerTranslations.ResolvingPrimaryKeyLog, constraint.Values.ToLoggable());

                    // Both order numbers come from the same constraint with opposite flag pairs
                    // (true, true and false, false), and the resolver receives both through the
                    // context.
                    int targetOrderNumber = await QueryHelper.GetTargetOrderNumber(_commandGenerator, table.Database, constraint, token, true, true);
                    int duplicatesTargetOrderNumber = await QueryHelper.GetTargetOrderNumber(_commandGenerator, table.Database, constraint, token, false, false);

                    var context = new PrimaryKeyConflictContext(
                        table,
                        constraint,
                        targetOrderNumber,
                        duplicatesTargetOrderNumber,
                        _commandGenerator,
                        _temporaryDBModel
                    );

                    await _primaryKeyConflictResolver.ResolveAsync(context, token);
                }
            }

            logger?.Dispose();
        }

        /// <summary>
        /// The callback picks one of three paths. With IsDeleteAvailable, the source unique rows at
        /// the narrowest order number are deleted. For a participant relation table, they are
        /// deleted at order number 0. Otherwise they are marked deleted.
        /// </summary>
        private Task RemoveUniqueIndexesDuplicatesAsync(TableWrapper table, DatabaseWrapper[] databases, CancellationToken token, bool skipWeakUniquesCheck)
        {
            return QueryHelper.RemoveUniqueIndexesDuplicatesAsync(
                _commandGenerator,
                _configuration,
                _logger,
                _logContext,
                table,
                databases,
                ReferencesProvider.GetUniqueIndexes(table.Model, skipWeakUniquesCheck),
                token,
                true,
                async ((int narrowestTargetOrderNumber, int widestTargetOrderNumber, ConstraintWrapper sourceUniqueConstraint, ConstraintWrapper primaryConstraint, ConstraintWrapper? minOrderDuplicateConstraint) context) =>
                {
                    if (_configuration.IsDeleteAvailable == true)
                    {
                        await QueryHelper.DeleteRowsAsync(_commandGenerator, table.Database, context.sourceUniqueConstraint, context.narrowestTargetOrderNumber, token);
                    }
                    else if (_configuration.ParticipantRelationTables.Contains(table.Model.Name))
                    {
                        await QueryHelper.DeleteRowsAsync(_commandGenerator, table.Database, context.sourceUniqueConstraint, 0, token);
                    }
                    else
                    {
                        // if we cannot delete (e.g.: deleting is not available from the data rollback service) then it will be marked as deleted. 
                        await SetRowsAsDeletedAsync(table.Database, context.sourceUniqueConstraint, context.narrowestTargetOrderNumber, token);

                        // When the widest target order number is 0, the primary row is also
                        // flagged as modified by deletion; for any larger widest value only the
                        // mark-as-deleted step runs.
                        if (context.widestTargetOrderNumber == 0)
                        {
                            CommandWrapper updateIsModifiedCmd = _commandGenerator.GetUpdateIsModifiedCommand(context.primaryConstraint, ModificationType.Deletion);
                            await table.Database.Handler.ExecuteAsync(table.Database.Connection, updateIsModifiedCmd.Sql, updateIsModifiedCmd.Parameters, token);
                        }
                    }
                }
            );
        }

        /// <summary>
        /// Collapses every singleton table onto the row that the master primary-key query returns
        /// for order number 0. Referencing foreign keys in both databases are repointed first, so
        /// no reference is left on a row that is removed afterwards.
        /// </summary>
        private async Task ClearSingletonTablesAsync(DatabaseWrapper database, DatabaseWrapper[] databases, CancellationToken token)
        {
            foreach (TableModel table in ReferencesProvider.GetSingletonTables(database.Model))
            {
                var cmd = _commandGenerator.GetMasterPrimaryKeyCommand(table, 0);

                using (_logContext.ElapsedLogger(String.Format(ValvaRiaMergerTranslations.RemovingTableDuplicatesLog, table.Name)))
                using (DbDataReader reader = await database.Handler.ExecuteReaderAsync(database.Connection, cmd, token: token))
                {
                    // With no master row at order number 0, the table is left unchanged; continue
                    // still disposes the reader and the elapsed logger.
                    if (!await reader.ReadAsync(token))
                    {
                        continue;
                    }

                    var readerColumns = reader.GetAllColumns();
                    var masterPrimaryKey = new ConstraintWrapper(table.PrimaryKey, reader.ToDictionary(readerColumns));

                    // Every referencing foreign key, in either database, is updated to the master
                    // key before any row is removed.
                    foreach (ForeignKeyWrapper fk in ReferencesProvider.GetReferencingForeignKeys(table, databases))
                    {
                        using (_logContext.ElapsedLogger(String.Format(ValvaRiaMergerTranslations.UpdateTableDuplicatesLog, fk.Model.Table.Name, fk.Model.Column.Name)))
                        {
                            var updateFKCmd = _commandGenerator.GetForeignKeyUpdateCommand(fk.Model, masterPrimaryKey);
                            await fk.Database.Handler.ExecuteAsync(fk.Database.Connection, updateFKCmd.Sql, updateFKCmd.Parameters, token);
                        }
                    }

                    // Removes every row of the table whose key differs from the master key.
                    var deleteMultipleMasterPkCmd = _commandGenerator.GetDeleteRowsOtherThanConstraintCommand(masterPrimaryKey);
                    await database.Handler.ExecuteAsync(database.Connection, deleteMultipleMasterPkCmd.Sql, deleteMultipleMasterPkCmd.Parameters, null, token);

                    // Finally runs the shared delete for the master key at order number 0.
                    await QueryHelper.DeleteRowsAsync(_commandGenerator, database, masterPrimaryKey, 0, token);
                }
            }
        }

        /// <summary>
        /// Used in place of a physical delete when deleting is not available, marking the rows that
        /// match the constraint at the given order number.
        /// </summary>
        private async Task SetRowsAsDeletedAsync(DatabaseWrapper database, ConstraintWrapper constraint, int targetOrderNumber, CancellationToken token)
        {
            var updateOrderNumberCommand = _commandGenerator.GetSetRowsAsDeletedCommand(constraint, targetOrderNumber);
            await database.Handler.ExecuteAsync(database.Connection, updateOrderNumberCommand.Sql, updateOrderNumberCommand.Parameters, token);
        }
    }
}

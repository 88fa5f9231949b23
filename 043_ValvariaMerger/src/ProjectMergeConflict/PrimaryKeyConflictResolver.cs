/*
 * Resolves primary-key clashes met while merging rows, where the clashing rows of a key are
 * addressed by order number. The context carries the table, the clashing key values, the target
 * and minimum order numbers, the command generator and the temporary database model to each
 * resolver. The reassigning resolver gives each duplicated row of a single-GUID key a fresh GUID
 * and rewrites matching foreign keys. When it reassigns nothing, it hands the conflict to the
 * replace-with-newest resolver. That resolver either overwrites the placeholder row with a pending
 * Source-marked row, or deletes the rows at the target order number and may flag the key's rows as
 * updates.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Project;
using Valvaria.Project.Database;
using Valvaria.Project.Helpers;
using Valvaria.Project.Model;

namespace Valvaria.Merger.ProjectMergeConflict
{
    /// <summary>
    /// Holds the inputs shared by both resolvers; every value is fixed at construction.
    /// </summary>
    internal sealed class PrimaryKeyConflictContext
    {
        public PrimaryKeyConflictContext(
            TableWrapper table,
            ConstraintWrapper constraint,
            int targetOrderNumber,
            int minTargetOrderNumber,
            CommandGenerator commandGenerator,
            TemporaryDatabaseModel temporaryDbModel)
        {
            Table = table;
            Constraint = constraint;
            TargetOrderNumber = targetOrderNumber;
            MinTargetOrderNumber = minTargetOrderNumber;
            CommandGenerator = commandGenerator;   
            TemporaryDbModel = temporaryDbModel;
        }

        public TableWrapper Table { get; }
        public ConstraintWrapper Constraint { get; }
        public int TargetOrderNumber { get; }
        public int MinTargetOrderNumber { get; }
        public CommandGenerator CommandGenerator { get; }
        public TemporaryDatabaseModel TemporaryDbModel { get; }
    }

    internal class ReassignPrimaryKeyConflictResolver : IPrimaryKeyConflictResolver
    {
        /// <summary>
        /// Chooses which duplicate-order-number query runs: true also passes the target order
        /// number to the generator, false queries by the key alone.
        /// </summary>
        private readonly bool _keepTargetRow;
        private Logger _logger;
        /// <summary>
        /// Set only in the constructor to a ReplaceWithNewestRowConflictResolver and used when no
        /// row was reassigned.
        /// </summary>
        private readonly IPrimaryKeyConflictResolver _fallback;

        public ReassignPrimaryKeyConflictResolver(bool keepTargetRow)
        {
            _keepTargetRow = keepTargetRow;
            _fallback = new ReplaceWithNewestRowConflictResolver();
        }

        public async Task ResolveAsync(PrimaryKeyConflictContext ctx, CancellationToken token)
        {
            int reassigned = await ReassignAsync(ctx, token);

            // Zero covers both an unsupported key shape and a query that found no duplicates.
            if (reassigned == 0)
            {
                await _fallback.ResolveAsync(ctx, token);
            }
        }

        private async Task<int> ReassignAsync(
            PrimaryKeyConflictContext ctx,
            CancellationToken token)
        {
            var pk = ctx.Table.Model.PrimaryKey;

            // Only a single-column GUID key can be regenerated with Guid.NewGuid. Composite or
            // non-GUID keys return 0 and fall back.
            if (pk == null || pk.Columns.Count != 1 || pk.Columns[0].Type != ColumnDataType.Guid)
            {
                return 0;
            }

            // The clashing key value, read by column name from the constraint, is the value the
            // foreign-key updates below search for.
            object oldKey = ctx.Constraint.Values[pk.Columns[0].Name];

            // Only this table's own database is searched for foreign keys that reference it.
            IReadOnlyList<ForeignKeyWrapper> foreignKeys =
                ReferencesProvider.GetReferencingForeignKeys(ctx.Table.Model, new[] { ctx.Table.Database });

            // Step 1 — find duplicated order numbers
            CommandWrapper cmd = _keepTargetRow
                ? ctx.CommandGenerator.GetDuplicateOrderNumbersCommand(ctx.Constraint, ctx.TargetOrderNumber)
                : ctx.CommandGenerator.GetDuplicateOrderNumbersCommand(ctx.Constraint);

            var orderNumbers = new List<int>();
            
            // All order numbers are read and the reader is disposed before any update runs on the
            // same connection.
            using (DbDataReader reader = await ctx.Table.Database.Handler.ExecuteReaderAsync(
                ctx.Table.Database.Connection, cmd.Sql, cmd.Parameters, token:token))
            {
                while (await reader.ReadAsync(token))
                {
                    // Column 0 holds the order number; Convert.ToInt32 accepts whatever numeric
                    // type the provider returns.
                    orderNumbers.Add(Convert.ToInt32(reader.GetValue(0)));
                }
            }

            // Step 2 — reassign PK for every conflicting row
            foreach (int orderNumber in orderNumbers)
            {
                // Each duplicated row gets its own GUID; duplicates at orders 1 and 2 receive two
                // different keys.
                Guid newKey = Guid.NewGuid();

                _logger?.Debug(
                    "Reassigning duplicated PK {0} -> {1} in {2} (order {3})",
                    oldKey,
                    newKey,
                    ctx.Table.Model.Name,
                    orderNumber);

                CommandWrapper reassignCmd = ctx.CommandGenerator.GetPrimaryKeyReassignCommand(ctx.Constraint, orderNumber, newKey);

                await ctx.Table.Database.Handler.ExecuteAsync(
                    ctx.Table.Database.Connection, reassignCmd.Sql, reassignCmd.Parameters, token);

                // Step 3 — cascade update depending FK columns across all referencing tables
                foreach (ForeignKeyWrapper fk in foreignKeys)
                {
                    // The foreign-key update is scoped to the same order number, so referencing
                    // rows follow the copy of the key they belonged to. It runs once for each pair
                    // of order number and referencing key.
                    CommandWrapper fkCmd = ctx.CommandGenerator.GetForeignKeyReassignCommand(fk.Model, oldKey, newKey, orderNumber);

                    await fk.Database.Handler.ExecuteAsync(
                        fk.Database.Connection, fkCmd.Sql, fkCmd.Parameters, token);
                }
            }

            // This is the number of rows given new keys; zero triggers the fallback.
            return orderNumbers.Count;
        }

        public void SetLogger(Logger logger) => _logger = logger;
    }


    /// <summary>
    /// Conflict resolver that replaces the target row with the inserted row.
    /// Sets modification type to update if conflict occurs.
    /// </summary>
    internal class ReplaceWithNewestRowConflictResolver : IPrimaryKeyConflictResolver
    {
        private Logger _logger;

        public async Task ResolveAsync(PrimaryKeyConflictContext ctx, CancellationToken token)
        {
            IDictionary<string, object> differentialSourceRow =
                await TryGetDifferentialSourceRowAsync(ctx, token);

            // If the target row has a pending modification marked as Source
            // we resolve the conflict by overwriting the target row with it,
            // then remove the temporary copy of the inserted row.
            if (differentialSourceRow != null)
            {
                CommandWrapper updateCommand =
                    ctx.CommandGenerator.GetRowDifferentialUpdateCommand(ctx.Constraint,0, differentialSourceRow);

                await ctx.Table.Database.Handler.ExecuteAsync(
                    ctx.Table.Database.Connection, updateCommand.Sql, updateCommand.Parameters, token);

                await QueryHelper.DeleteRowsAsync(ctx.CommandGenerator, ctx.Table.Database, ctx.Constraint, 0, token);
                return;
            }

            // Default resolution removes the target phantom row and turns
            // the inserted row into an update.
            await QueryHelper.DeleteRowsAsync(ctx.CommandGenerator, ctx.Table.Database, ctx.Constraint, ctx.TargetOrderNumber, token);

            // When an order-0 row exists, the rows under this key are flagged with
            // ModificationType.Update after the delete.
            if (ctx.MinTargetOrderNumber == 0)
            {
                CommandWrapper updateModificationTypeCommand =
                    ctx.CommandGenerator.GetUpdateIsModifiedCommand(ctx.Constraint, ModificationType.Update);

                await ctx.Table.Database.Handler.ExecuteAsync(
                    ctx.Table.Database.Connection,
                    updateModificationTypeCommand.Sql,
                    updateModificationTypeCommand.Parameters,
                    token);
            }
        }

        private static async Task<IDictionary<string, object>> TryGetDifferentialSourceRowAsync(
            PrimaryKeyConflictContext ctx,
            CancellationToken token)
        {
            // Differential conflict requires target row to exist in placeholder form.
            if (ctx.MinTargetOrderNumber != 0 || ctx.TargetOrderNumber <= 0)
            {
                // Either no order-0 placeholder exists or the target order number is not positive,
                // so no differential case applies.
                return null;
            }

            // Fetches the row at the target order number, keeping every column the reader returns.
            CommandWrapper command = ctx.CommandGenerator.GetRowCommand(
                ctx.Constraint, ctx.TargetOrderNumber, null);

            using DbDataReader reader = await ctx.Table.Database.Handler.ExecuteReaderAsync(
                ctx.Table.Database.Connection, command.Sql, command.Parameters, token: token);

            var readerColumns = DatabaseHelpers.GetAllColumns(reader);

            // Only the first returned row is used; an empty result gives null.
            Dictionary<string, object> targetRow = await reader.ReadAsync(token)
                ? (Dictionary<string, object>)DatabaseHelpers.ToDictionary(reader, readerColumns)
                : null;

            if (targetRow == null)
            {
                return null;
            }

            // TemporaryDatabaseModel decodes the raw value of the modified column. Only
            // ModificationType.Source returns the row; any other type returns null, so the default
            // path runs.
            return (TemporaryDatabaseModel.GetTemporaryColumnValue(targetRow[ctx.TemporaryDbModel.ModifiedColum]) == ModificationType.Source) ?
                targetRow
                : null;
        }

        public void SetLogger(Logger logger) => _logger = logger;
    }
}

/*
 * Resolves conflicts on tables that ReferencesProvider reports as singleton tables by copying the
 * conflicting columns from the row the user selected. The singleton table names are read once from
 * the database model at construction. Resolution checks the table against that set and finds the
 * selected item by index. It then runs one UPDATE that sets each conflicting column from a
 * subquery on the row whose order column matches the selected target order, and it also writes a
 * modification flag.
 */
using System.Collections.Immutable;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Project.Database;
using Valvaria.Project.Model;

namespace Valvaria.Merger.ProjectMerge.ValidationResolve.Conflict
{
    internal class SingletonTableResolutionStrategy : BaseValidationResolveStrategy<SingletonTableConflict>
    {
        /// <summary>
        /// Fixed at construction, and compared with the default case-sensitive string equality.
        /// </summary>
        ImmutableHashSet<string> _singletonTables;
        readonly TemporaryDatabaseModel _temporaryDBModel;

        public SingletonTableResolutionStrategy(DatabaseWrapper database, TemporaryDatabaseModel temporaryDBModel)
        {
            _singletonTables = ReferencesProvider.GetSingletonTables(database.Model).Select(t => t.Name).ToImmutableHashSet();
            _temporaryDBModel = temporaryDBModel;
        }

        public override bool CanHandle(IConflict conflict)
            => conflict is SingletonTableConflict;

        public override async Task ResolveConflictAsync(
            MergerConfiguration configuration,
            DatabaseWrapper database,
            TableModel tableModel,
            SingletonTableConflict conflict,
            CancellationToken token)
        {
            if (!_singletonTables.Contains(tableModel.Name))
            {
                throw new ArgumentException($"Table {tableModel.Name} is not a singleton table. Skipping singleton table conflict resolution.");
            }

            var conflictColumns = conflict.Columns;

            // A null index becomes -1 and yields null, as does an index beyond the item count.
            var selectedItem = conflict.Items.ElementAtOrDefault(conflict.SelectedItemIndex ?? -1);

            if (selectedItem == null)
            {
                throw new ArgumentException($"No selected item found for table {tableModel.Name}. Skipping singleton table conflict resolution.");
            }

            var targetOrder = selectedItem.TargetOrder;

            // True only when the selected item has target order zero and the configuration
            // disallows deletes.
            bool isDelete = targetOrder == 0 && !configuration.IsDeleteAvailable;

            CommandWrapper updateSingletonTableCommand = GetSingletonTableUpdateCommand(tableModel, conflictColumns, targetOrder, isDelete);

            await database.Handler.ExecuteAsync(
                database.Connection,
                updateSingletonTableCommand.Sql,
                updateSingletonTableCommand.Parameters,
                token);
        }

        /// <summary>
        /// The flag parameter is Modified only when targetOrder is 0 and isDelete is false; target
        /// order 0 with deletes disallowed gives Added, and target order 3 also gives Added.
        /// </summary>
        private CommandWrapper GetSingletonTableUpdateCommand(TableModel tableModel, IEnumerable<string> columns, int targetOrder, bool isDelete)
        { 
            // only columns which are in conflict
            IEnumerable<ColumnModel> tableColumns = tableModel.Columns.Where(c => columns.Contains(c.Name));

            // For table T and column Name this yields "Name = (SELECT Name FROM T WHERE <order
            // column> = @<order column>)", reading the value from the selected row.
            var getColumnCondition = new Func<string, string>(
                (c) => $"{c} = (SELECT {c} FROM {tableModel.Name} WHERE {_temporaryDBModel.OrderColumn} = @{_temporaryDBModel.OrderColumn})"
            );

            string columnSQL = string.Join(", ", tableColumns.Select(c => getColumnCondition(c.Name)));

            // Empty when none of the conflict's column names match a column of the table.
            if (string.IsNullOrEmpty(columnSQL))
            {
                throw new ArgumentException($"No columns to update for table {tableModel.Name}.");
            }

            // The statement has no WHERE clause, so every row in the table receives the copied
            // values and the flag.
            string sql = $"UPDATE {tableModel.Name} SET {columnSQL}, {_temporaryDBModel.ModifiedColum} = @{_temporaryDBModel.ModifiedColum}";

            // Keys omit the @ prefix that the SQL uses for the same parameter names.
            var parameters = new Dictionary<string, object?>()
            {
                { _temporaryDBModel.OrderColumn, targetOrder },
                { _temporaryDBModel.ModifiedColum, targetOrder == 0 && !isDelete  ? (int)Project.Model.ModificationType.Modified : (int)Project.Model.ModificationType.Added },
            };

            return new CommandWrapper(sql, parameters);
        }
    }
}

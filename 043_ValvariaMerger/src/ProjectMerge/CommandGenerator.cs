/*
 * Builds SQL text and parameter dictionaries for a merge that works over a temporary database,
 * where each row also carries an order-number column and a modification-code column whose names
 * come from the TemporaryDatabaseModel given to the constructor. Most methods turn a
 * ConstraintWrapper (a constraint model, a dictionary of values keyed by column name, and optional
 * per-column comparison types) into a WHERE clause through GetConstraintConditionStr. They then
 * wrap a SELECT, UPDATE or DELETE around that clause and return it in a CommandWrapper, with the
 * constraint's values as parameters. Every UPDATE built here also calls SetModifiedColumn, which
 * never lowers the stored modification code. Some overloads return plain strings instead, with ids
 * inlined as quoted IN lists by GetConstraintInConditionStr. Nothing is executed here; callers run
 * the text.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Valvaria.Project.Model;
using Valvaria.Project.Database;
using Valvaria.Project.Connection;
using Valvaria.Merger.ProjectMergeConflict;
using System.Text;
using System.Globalization;

namespace Valvaria.Merger.ProjectMerge
{
    /// <summary>
    /// Holds no state beyond the temporary database model, and the static helpers need none; each
    /// call returns fresh text, so one instance can build many commands.
    /// </summary>
    internal class CommandGenerator
    {
        /// <summary>
        /// Supplies the OrderColumn and ModifiedColum names that are embedded into most statements;
        /// it is set once, in the constructor.
        /// </summary>
        private readonly TemporaryDatabaseModel _temporaryDBModel;

        /// <summary>
        /// There is no null check here, so a null model only fails later, when a method reads one
        /// of its column names.
        /// </summary>
        public CommandGenerator(TemporaryDatabaseModel temporaryDatabaseModel)
        {
            _temporaryDBModel = temporaryDatabaseModel;
        }

        public static string TransformColumn(ColumnModel c, string str=null)
        {
            if (c.Type == ColumnDataType.String)
            {
                return $"LOWER({str ?? c.Name})";
            }
            return str ?? c.Name;
        }
        /// <summary>
        /// Builds an equality between a column and the parameter of the same name in which NULL on
        /// either side is first replaced by a default, so NULL matches NULL. For strings the
        /// default is '', so NULL and an empty string also count as equal, and both sides are
        /// lower-cased.
        /// </summary>
        public static string GetColumnCompare(ColumnModel c)
        {
            if (c.Type == ColumnDataType.String)
            {
                return $"COALESCE(LOWER({c.Name}), '')=COALESCE(LOWER(@{c.Name}), '')";
            }
            else
            {
                // Non-string columns take their default from GetColumnDefaultValue: the empty
                // Guid's text for Guid columns and '' for anything else, so for those types NULL
                // also equals ''.
                var defaultValue = GetColumnDefaultValue(c.Type);
                return $"COALESCE({c.Name}, {defaultValue})=COALESCE(@{c.Name}, {defaultValue})";
            }
        }

        /// <summary>
        /// Returns a quoted SQL literal: Guid.Empty's string form for Guid columns and an empty
        /// string literal for every other type. Both are quoted, so they are compared as text.
        /// </summary>
        public static string GetColumnDefaultValue(ColumnDataType dataType)
        {
            if (dataType == ColumnDataType.Guid)
            {
                return $"'{Guid.Empty}'";
            }
            else
            {
                return "''";
            }
        }

        /// <summary>
        /// Returns + for MSSQL and || for every other DatabaseType value.
        /// </summary>
        public static string GetConcatOperator(DatabaseType databaseType)
        {
            if (databaseType == DatabaseType.MSSQL)
            {
                return "+";
            }
            else // sqlite
            {
                return "||";
            }
        }

        /// <summary>
        /// Both arguments are inserted into the CASE expression verbatim, as SQL expressions or
        /// literals, not as parameters.
        /// </summary>
        public static string GetMaxValue(string value1, string value2)
        {
            return GetCompareValues(value1, value2, true);
        }

        public static string GetMinValue(string value1, string value2)
        {
            return GetCompareValues(value1, value2, false);
        }

        /// <summary>
        /// On a tie the ELSE branch returns value2. If either side is NULL the WHEN test is not
        /// true, so value2 is also returned.
        /// </summary>
        private static string GetCompareValues(string value1, string value2, bool isMax)
        {
            // returns string: 'CASE WHEN @value1 > @value2 THEN @value1 ELSE @value2 END'
            return $"CASE WHEN {value1} {(isMax ? '>' : '<')} {value2} THEN {value1} ELSE {value2} END";
        }

        /// <summary>
        /// Groups the constraint's table by its columns and returns each group that has more than
        /// one row, together with its count. Each column is lower-cased when it is a string, or
        /// replaced by the caller's expression when expressions holds one for that name. Example: a
        /// string column Name gives "SELECT LOWER(Name) as Name,COUNT(*) FROM T GROUP BY
        /// LOWER(Name) HAVING COUNT(*) &gt; 1", so "Abc" and "ABC" form one duplicate group.
        /// </summary>
        public string GetDuplicatesCommand(IConstraint constraint, IDictionary<string, string> expressions = null)
        {
            // The alias keeps the plain column name, so callers can read each result column by
            // name even when an expression replaced it.
            string columnsToSelect = string.Join(",", constraint.Columns.Select(c => TransformColumn(c, expressions != null && expressions.TryGetValue(c.Name, out var ex) ? ex : c.Name) + " as " + c.Name));
            // GROUP BY must repeat exactly the expressions in the select list; otherwise the
            // selected expressions would not be grouped columns.
            string columnsToGroup = string.Join(",", constraint.Columns.Select(c => TransformColumn(c, expressions != null && expressions.TryGetValue(c.Name, out var ex) ? ex : c.Name)));
            return $"SELECT {columnsToSelect},COUNT(*) FROM {constraint.ParentTable.Name} " +
                   $"GROUP BY {columnsToGroup} HAVING COUNT(*) > 1";
        }

        /// <summary>
        /// Selects the order numbers of rows matching the constraint, sorted so that the first
        /// value returned is the highest order number when max is true and the lowest otherwise.
        /// The constraint's values are passed as parameters.
        /// </summary>
        public CommandWrapper GetTargetOrderNumberCommand(ConstraintWrapper constraint, bool max, bool prioritiseUndeletedRows, IDictionary<string, string> expressions = null)
        {
            string conditionStr = CommandGenerator.GetConstraintConditionStr(constraint, null, expressions);

            string orderBy = $"{_temporaryDBModel.OrderColumn} {(max ? "DESC" : "ASC")}";
            // When requested and the table has a deleted column, rows whose deleted column is NULL
            // sort before deleted rows, and order numbers only decide within each group. Example:
            // rows (order 3, deleted) and (order 1, not deleted) with max true give 1 first.
            if (prioritiseUndeletedRows && constraint.Model.ParentTable.IsDeletedColumn != null)
            {
                orderBy = $"CASE WHEN {constraint.Model.ParentTable.IsDeletedColumn.Name} IS NULL THEN 0 ELSE 1 END, " + orderBy;
            }

            string query = $"SELECT {_temporaryDBModel.OrderColumn} FROM {constraint.Model.ParentTable.Name} WHERE {conditionStr} ORDER BY {orderBy}";
            return new CommandWrapper(query, constraint.Values);
        }

        /// <summary>
        /// A given order number becomes a NotEqual filter, which deletes every matching row except
        /// the one with that order; null deletes all matching rows.
        /// </summary>
        public CommandWrapper GetDeleteRowsCommand(ConstraintWrapper constraint, int? targetOrderNumber)
        {
            return GetDeleteRowsCommand(constraint, targetOrderNumber.HasValue 
                ? new TargetOrderComparisonData(targetOrderNumber.Value, ComparisonType.NotEqual) 
                : null);
        }

        /// <summary>
        /// Deletes the rows matching the constraint, optionally narrowed by order number. A new
        /// parameter dictionary is only built when targetOrder is added; otherwise the constraint's
        /// own dictionary is passed on.
        /// </summary>
        public CommandWrapper GetDeleteRowsCommand(ConstraintWrapper constraint, TargetOrderComparisonData targetOrderData = null)
        {
            IDictionary<string, object> parameters = constraint.Values;

            string conditionStr = GetConstraintConditionStr(constraint);
            if (targetOrderData != null)
            {
                // Any comparison type other than Equal becomes <>.
                string compare = (targetOrderData.ComparisonType == ComparisonType.Equal) ? "=" : "<>";
                conditionStr += $" AND {_temporaryDBModel.OrderColumn}{compare}@targetOrder";
                // ConcatParameters builds a new dictionary and throws if the constraint already
                // has a key named targetOrder.
                parameters = ConcatParameters(parameters, "targetOrder", targetOrderData.TargetOrderNumber);
            }

            var command = $"DELETE FROM {constraint.Model.ParentTable.Name} WHERE {conditionStr}";
            return new CommandWrapper(command, parameters);
        }

        /// <summary>
        /// Deletes by a single-column primary key, with the ids inlined as a quoted IN list rather
        /// than passed as parameters. Single throws when the key does not have exactly one column.
        /// </summary>
        public string GetDeleteRowsCommand(TableModel table, IEnumerable<string> ids, int? targetOrderNumber)
        {
            var column = table.PrimaryKey.Columns.Single();
            var condition = GetConstraintInConditionStr(column.Name, ids.ToList());

            var command = $"DELETE FROM {table.Name} WHERE {condition}";
            if (targetOrderNumber.HasValue)
            {
                // The order number is an int, so inlining it writes plain digits; the row with
                // that order number is kept.
                command += $" AND {_temporaryDBModel.OrderColumn}<>{targetOrderNumber}";
            }

            return command;
        }

        /// <summary>
        /// Mirrors the delete overload: a given order number spares that row, and null marks all
        /// matching rows.
        /// </summary>
        public CommandWrapper GetSetRowsAsDeletedCommand(ConstraintWrapper constraint, int? targetOrderNumber)
        {
            return GetSetRowsAsDeletedCommand(constraint, targetOrderNumber.HasValue 
                ? new TargetOrderComparisonData(targetOrderNumber.Value, ComparisonType.NotEqual) 
                : null);
        }

        /// <summary>
        /// Soft-deletes instead of removing rows: it writes the current UTC time as text into the
        /// deleted column and raises the modification code to Deleted. It throws when the table has
        /// no deleted column.
        /// </summary>
        public CommandWrapper GetSetRowsAsDeletedCommand(ConstraintWrapper constraint, TargetOrderComparisonData targetOrderData = null)
        {
            if (constraint.Model.ParentTable.IsDeletedColumn == null)
            {
                throw new Exception("Could not set as deleted the conflicted rows from the " + constraint.Model.ParentTable.Name + " table - no _Deleted column");
            }

            string conditionStr = GetConstraintConditionStr(constraint) ?? "";
            // The fixed format with the invariant culture gives year-month-day
            // hours:minutes:seconds.milliseconds whatever the thread's culture, so the stored text
            // is the same on every machine.
            IDictionary<string, object> parameters = ConcatParameters(constraint.Values, "is_deleted", DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture));
            // The order filter is added when a target is given, or when the constraint itself
            // carries an order-column value. In that second case the comparison is <>, so only
            // rows with other order numbers are marked. Example: Values {Id=x, Order=2} with no
            // target add "AND Order<>@targetOrder" with targetOrder=2.
            if (targetOrderData != null || constraint.Values.ContainsKey(_temporaryDBModel.OrderColumn))
            {
                string compare = (targetOrderData != null && targetOrderData.ComparisonType == ComparisonType.Equal) ? "=" : "<>";
                conditionStr += $" AND {_temporaryDBModel.OrderColumn}{compare}@targetOrder";
                // An explicit target wins over the constraint's own order value. The cast to
                // object? lets the int? and the dictionary's object share one ?? expression.
                var targetOrder = (object?)targetOrderData?.TargetOrderNumber ?? constraint.Values[_temporaryDBModel.OrderColumn];
                parameters = ConcatParameters(parameters, "targetOrder", targetOrder);
            }

            var columnsToUpdate = $"{constraint.Model.ParentTable.IsDeletedColumn.Name}=@is_deleted, {SetModifiedColumn(ModificationType.Deleted)}";
            var command = $"UPDATE {constraint.Model.ParentTable.Name} SET {columnsToUpdate} WHERE {conditionStr}";
            return new CommandWrapper(command, parameters);
        }

        /// <summary>
        /// Only the modification code changes, raised to the given type for the rows matching the
        /// constraint.
        /// </summary>
        public CommandWrapper GetUpdateIsModifiedCommand(ConstraintWrapper constraint, ModificationType modification)
        {
            var columnsToUpdate = SetModifiedColumn(modification);
            var command = $"UPDATE {constraint.Model.ParentTable.Name} SET {columnsToUpdate} WHERE {GetConstraintConditionStr(constraint)}";
            return new CommandWrapper(command, constraint.Values);
        }

        /// <summary>
        /// Selects the primary-key columns of matching rows, ordered by order number ascending, so
        /// the earliest order comes first. With prioritiseUndeletedRows, undeleted rows come first.
        /// A targetOrderNumber is inlined and restricts the result to that one order number.
        /// </summary>
        public CommandWrapper GetPrimaryKeysCommand(ConstraintWrapper constraint, int? targetOrderNumber = null, bool prioritiseUndeletedRows = false, IDictionary<string, string> expressions = null)
        {
            var columnsToSelect = string.Join(",", constraint.Model.ParentTable.PrimaryKey.Columns.Select(c => c.Name));
            string conditionStr = GetConstraintConditionStr(constraint, null, expressions);
            string orderByStr = _temporaryDBModel.OrderColumn ?? "";
            if (targetOrderNumber != null)
            {
                conditionStr += $" AND {_temporaryDBModel.OrderColumn}={targetOrderNumber}";
            }
            if (prioritiseUndeletedRows && constraint.Model.ParentTable.IsDeletedColumn != null)
            {
                orderByStr = $"CASE WHEN {constraint.Model.ParentTable.IsDeletedColumn.Name} IS NULL THEN 0 ELSE 1 END, " + orderByStr;
            }

            var command = $"SELECT {columnsToSelect} FROM {constraint.Model.ParentTable.Name} WHERE {conditionStr} ORDER BY {orderByStr}";
            return new CommandWrapper(command, constraint.Values);
        }

        public CommandWrapper GetForeignKeyUpdateCommand(ForeignKeyModel foreignKey, ConstraintWrapper masterConstraint, ConstraintWrapper constraint)
        {
            var columnsToUpdate = foreignKey.Column.Name + "=" + "@" + masterConstraint.Model.ParentTable.PrimaryKey.Columns.Single().Name + "_master";
            columnsToUpdate += ", " + SetModifiedColumn(ModificationType.ForeignKey);

            var condition = foreignKey.Column.Name + "=" + "@" + constraint.Model.ParentTable.PrimaryKey.Columns.Single().Name;
            var command = $"UPDATE {foreignKey.Table.Name} SET {columnsToUpdate} WHERE {condition}";
            return new CommandWrapper(command, ConcatParameters(constraint.Values, masterConstraint.Values.Select(p => new KeyValuePair<string, object>(p.Key + "_master", p.Value))));
        }

        /// <summary>
        /// Soft-deletes every child row whose foreign key equals the constraint's single
        /// primary-key value, stamping the UTC time and raising the modification code to Deleted.
        /// It throws when the foreign key, its table or that table's deleted column is null.
        /// </summary>
        public CommandWrapper GetForeignKeySetAsDeletedCommand(ForeignKeyModel foreignKey, ConstraintWrapper constraint)
        {
            if (foreignKey?.Table?.IsDeletedColumn == null)
            {
                throw new Exception("Could not set as deleted the conflicted rows from the " + foreignKey?.Table?.IsDeletedColumn?.Name + " table - no _Deleted column");
            }

            var columnsToUpdate = foreignKey.Table.IsDeletedColumn.Name + "=@is_deleted, " + SetModifiedColumn(ModificationType.Deleted); ;

            var condition = foreignKey.Column.Name + "=" + "@" + constraint.Model.ParentTable.PrimaryKey.Columns.Single().Name;
            var command = $"UPDATE {foreignKey.Table.Name} SET {columnsToUpdate} WHERE {condition}";

            IDictionary<string, object> parameters = ConcatParameters(constraint.Values, "is_deleted", DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture));
            return new CommandWrapper(command, parameters);
        }

        /// <summary>
        /// Hard-deletes the child rows that point at the constraint's primary-key value. When the
        /// constraint also carries an order value, only children with that same order number are
        /// deleted, or only those with a different one when Types marks the order column NotEqual.
        /// </summary>
        public CommandWrapper GetForeignKeyDeleteCommand(ForeignKeyModel foreignKey, ConstraintWrapper constraint)
        {
            string conditionStr = foreignKey.Column.Name + "=" + "@" + constraint.Model.ParentTable.PrimaryKey.Columns.Single().Name;
            if (constraint.Values.ContainsKey(_temporaryDBModel.OrderColumn))
            {
                // A null Types, or an order column missing from Types, gives "=".
                string compare = (constraint.Types != null && constraint.Types.TryGetValue(_temporaryDBModel.OrderColumn, out var c) && c == ComparisonType.NotEqual) ? "<>" : "=";
                conditionStr += $" AND {_temporaryDBModel.OrderColumn}{compare}@{_temporaryDBModel.OrderColumn}";
            }

            var command = $"DELETE FROM {foreignKey.Table.Name} WHERE {conditionStr}";
            return new CommandWrapper(command, constraint.Values);
        }

        public CommandWrapper GetForeignKeyDeleteNonZeroOrderRowsCommand(ForeignKeyModel foreignKey, ConstraintWrapper constraint)
        {
            var constraintValues = new Dictionary<string, object>(constraint.Values)
            {
                [_temporaryDBModel.OrderColumn] = 0
            };

            var constraintTypes = constraint.Types != null
                ? new Dictionary<string, ComparisonType>(constraint.Types)
                : new Dictionary<string, ComparisonType>();
            constraintTypes[_temporaryDBModel.OrderColumn] = ComparisonType.NotEqual;

            var newConstraint = new ConstraintWrapper(constraint.Model, constraintValues, constraintTypes);
            return GetForeignKeyDeleteCommand(foreignKey, newConstraint);
        }

        /// <summary>
        /// Plain-text variant that deletes children whose foreign key is any of the inlined,
        /// quote-escaped values, with no order filter.
        /// </summary>
        public string GetForeignKeyDeleteCommand(ForeignKeyModel foreignKey, IEnumerable<string> values)
        {
            var condition = GetConstraintInConditionStr(foreignKey.Column.Name, values.ToList());

            return $"DELETE FROM {foreignKey.Table.Name} WHERE {condition}";
        }

        /// <summary>
        /// Selects the primary keys of child rows that point at the constraint's key. When the
        /// constraint carries an order value, the result is limited to that order number, and the
        /// order column is added to the select list so callers can read it back.
        /// </summary>
        public CommandWrapper GetChildPrimaryKeysFromForeignKey(ForeignKeyModel foreignKey, ConstraintWrapper constraint)
        {
            var condition = foreignKey.Column.Name + "=" + "@" + constraint.Model.ParentTable.PrimaryKey.Columns.Single().Name;
            var columnsToSelect = foreignKey.Table.PrimaryKey.Columns.Select(c => c.Name);
            if (constraint.Values.ContainsKey(_temporaryDBModel.OrderColumn))
            {
                condition += $" AND {_temporaryDBModel.OrderColumn}=@{_temporaryDBModel.OrderColumn}";
                columnsToSelect = columnsToSelect.Append(_temporaryDBModel.OrderColumn);
            }

            var columnsToSelectCondition = string.Join(",", columnsToSelect);

            var command = $"SELECT {columnsToSelectCondition} FROM {foreignKey.Table.Name} WHERE {condition}";
            return new CommandWrapper(command, constraint.Values);
        }

        /// <summary>
        /// Inlined variant of the lookup above; it takes no order number and selects only the child
        /// table's primary-key columns.
        /// </summary>
        public string GetChildPrimaryKeysFromForeignKey(ForeignKeyModel foreignKey, IEnumerable<string> ids)
        {
            var condition = GetConstraintInConditionStr(foreignKey.Column.Name, ids.Select(v => v.ToString()).ToList());

            var columnsToSelect = string.Join(",", foreignKey.Table.PrimaryKey.Columns.Select(c => c.Name));
            return $"SELECT {columnsToSelect} FROM {foreignKey.Table.Name} WHERE {condition}";
        }

        /// <summary>
        /// Selects the primary key of the rows at one order number; the number is inlined as
        /// digits.
        /// </summary>
        public string GetMasterPrimaryKeyCommand(TableModel table, int targetOrderNumber)
        {
            var columnsToSelect = string.Join(",", table.PrimaryKey.Columns.Select(c => c.Name));
            return $"SELECT {columnsToSelect} FROM {table.Name} WHERE {_temporaryDBModel.OrderColumn}={targetOrderNumber}";
        }

        /// <summary>
        /// Returns all columns, or only columnNames when given, for the rows matching the
        /// constraint. A targetOrderNumber is inlined and restricts the result to that order
        /// number.
        /// </summary>
        public CommandWrapper GetRowCommand(ConstraintWrapper constraint, long? targetOrderNumber = null, IReadOnlyList<string> columnNames = null)
        {
            string conditionStr = GetConstraintConditionStr(constraint);
            if (targetOrderNumber != null)
            {
                conditionStr += $" AND {_temporaryDBModel.OrderColumn}={targetOrderNumber}";
            }

            string columnNamesStr = columnNames == null ? "*" : string.Join(",", columnNames);
            var command = $"SELECT {columnNamesStr} FROM {constraint.Model.ParentTable.Name} WHERE {conditionStr}";
            return new CommandWrapper(command, constraint.Values);
        }

        /// <summary>
        /// Finds rows whose key matches the given value ignoring case but whose type column
        /// differs, limited to rows whose deleted column is set. values must supply parameters
        /// named after keyColumn and typeColumn. The table must have a deleted column; a null
        /// IsDeletedColumn throws while the text is built. String primary-key columns are selected
        /// lower-cased.
        /// </summary>
        public CommandWrapper GetTypeConflictingRows(TableModel tableModel, ColumnModel keyColumn, ColumnModel typeColumn, IDictionary<string, object> values)
        {
            var columnsToSelect = string.Join(",", tableModel.PrimaryKey.Columns.Select(c => CommandGenerator.TransformColumn(c)));
            string conditionStr = $"{CommandGenerator.TransformColumn(keyColumn)}=LOWER(@{keyColumn.Name})" +
                $" AND {CommandGenerator.TransformColumn(typeColumn)} != LOWER(@{typeColumn.Name})" +
                $" AND {tableModel.IsDeletedColumn.Name} is not null";

            var command = $"SELECT {columnsToSelect} FROM {tableModel.Name} WHERE {conditionStr}";
            return new CommandWrapper(command, values);
        }

        /// <summary>
        /// Builds a one-column index model on the key column and a constraint for it, then reuses
        /// GetRowCommand. A null key therefore becomes "is null", and a string key column is
        /// compared ignoring case.
        /// </summary>
        public CommandWrapper GetAllRowsByKey(TableModel tableModel, ColumnModel keyColumn, string key)
        {
            ConstraintWrapper constraint = new ConstraintWrapper(new IndexModel(tableModel, "", new ColumnModel[] { keyColumn }, true),
                new Dictionary<string, object>()
                {
                    { keyColumn.Name, key }
                });
            return GetRowCommand(constraint);
        }

        public CommandWrapper GetDeleteRowsOtherThanConstraintCommand(ConstraintWrapper constraint)
        {
            string conditionStr = GetConstraintConditionStr(constraint, false);

            var command = $"DELETE FROM {constraint.Model.ParentTable.Name} WHERE {conditionStr}";
            return new CommandWrapper(command, constraint.Values);
        }

        /// <summary>
        /// Points every child row whose foreign key differs from the given key at that key. Rows
        /// with a NULL foreign key are not updated, because &lt;&gt; with NULL is never true. The
        /// constraint model must have exactly one column, and its value must be keyed by that
        /// column's name.
        /// </summary>
        public CommandWrapper GetForeignKeyUpdateCommand(ForeignKeyModel foreignKey, ConstraintWrapper primaryKey)
        {
            var columnsToUpdate = foreignKey.Column.Name + "=" + "@" + primaryKey.Model.Columns.Single().Name;
            columnsToUpdate += ", " + SetModifiedColumn(ModificationType.ForeignKey);
            var condition = foreignKey.Column.Name + "<>" + "@" + primaryKey.Model.Columns.Single().Name;

            var command = $"UPDATE {foreignKey.Table.Name} SET {columnsToUpdate} WHERE {condition}";
            return new CommandWrapper(command, primaryKey.Values);
        }

        /// <summary>
        /// Sets each named column to a raw SQL expression, inserted verbatim, and raises the
        /// modification code to ForeignKey. Example: ("Total", "Total+1") gives "Total=Total+1".
        /// The row filter is the constraint's condition.
        /// </summary>
        public CommandWrapper GetColumnUpdateByConstraintCommand(ConstraintWrapper constraint, params (string update, string updateExpression)[] updates)
        {
            var columnsToUpdate = string.Join(", ", updates.Select(u => u.update + "=" + u.updateExpression));
            columnsToUpdate += ", " + SetModifiedColumn(ModificationType.ForeignKey);
            var condition = GetConstraintConditionStr(constraint);
            var command = $"UPDATE {constraint.Model.ParentTable.Name} SET {columnsToUpdate} WHERE {condition}";
            return new CommandWrapper(command, constraint.Values);
        }

        public CommandWrapper GetRowDifferentialUpdateCommand(ConstraintWrapper constraint, long targetOrderNumber, IDictionary<string, object> updates)
        {
            // We ignore: primary keys cause they are the same, and the ModifiedColumn
            //            as we will update it manually 
            List<string> ignoredColumns = constraint.Model.ParentTable.PrimaryKey.Columns.Select(c => c.Name)
                .Concat(new string[] { _temporaryDBModel.ModifiedColum, _temporaryDBModel.OrderColumn })
                .ToList();
            // The check against ignored columns is an exact, case-sensitive string comparison, so
            // a key spelled with different case is still updated.
            List<string> updatesColumnNames = updates.Select(p => p.Key).Where(l => !ignoredColumns.Any(r => r.Equals(l))).ToList();
            var columnsToUpdate = string.Join(", ", updatesColumnNames.Select(c => $"{c}=COALESCE(@{c},{c})"));
            columnsToUpdate += ", " + SetModifiedColumn(ModificationType.RowChanged); ;

            // A row whose modification code is NULL fails the <> test and is not updated.
            string condition = GetConstraintConditionStr(constraint, "con_") + $" AND {_temporaryDBModel.OrderColumn}={targetOrderNumber} " +
                               $"AND {_temporaryDBModel.ModifiedColum}<>{(int)ModificationType.Deleted}";
            var command = $"UPDATE {constraint.Model.ParentTable.Name} SET {columnsToUpdate} WHERE {condition}";
            // Update values keep their own names while the constraint's values get the con_ names
            // used by the condition; a key present in both sets would make ToDictionary throw.
            return new CommandWrapper(command, ConcatParameters(updates, constraint.Values.ToDictionary(p => "con_" + p.Key, p => p.Value)));
        }

        /// <summary>
        /// Lists the order numbers of matching rows except keepOrder, ascending, which gives the
        /// other copies that share the constraint's values.
        /// </summary>
        public CommandWrapper GetDuplicateOrderNumbersCommand(ConstraintWrapper constraint, int keepOrderNumber)
        {
            string conditionStr = GetConstraintConditionStr(constraint) + $" AND {_temporaryDBModel.OrderColumn}<>@keepOrder";
            string query = $"SELECT {_temporaryDBModel.OrderColumn} FROM {constraint.Model.ParentTable.Name} WHERE {conditionStr} ORDER BY {_temporaryDBModel.OrderColumn}";
            return new CommandWrapper(query, ConcatParameters(constraint.Values, "keepOrder", keepOrderNumber));
        }

        /// <summary>
        /// Lists every matching row's order number ascending, including the one a caller might
        /// keep.
        /// </summary>
        public CommandWrapper GetDuplicateOrderNumbersCommand(ConstraintWrapper constraint)
        {
            string conditionStr = GetConstraintConditionStr(constraint);
            string query = $"SELECT {_temporaryDBModel.OrderColumn} FROM {constraint.Model.ParentTable.Name} WHERE {conditionStr} ORDER BY {_temporaryDBModel.OrderColumn}";
            return new CommandWrapper(query, constraint.Values);
        }

        /// <summary>
        /// Gives the row at one order number a new single-column primary key, passed as the Guid's
        /// string form, and raises the modification code to ForeignKey.
        /// </summary>
        public CommandWrapper GetPrimaryKeyReassignCommand(ConstraintWrapper constraint, int orderNumber, Guid newKey)
        {
            var columnsToUpdate = constraint.Model.ParentTable.PrimaryKey.Columns.Single().Name + "=@newKey, " + SetModifiedColumn(ModificationType.ForeignKey);

            string condition = GetConstraintConditionStr(constraint) + $" AND {_temporaryDBModel.OrderColumn}=@orderNumber";
            var command = $"UPDATE {constraint.Model.ParentTable.Name} SET {columnsToUpdate} WHERE {condition}";
            var parameters = ConcatParameters(constraint.Values, "newKey", newKey.ToString());
            parameters = ConcatParameters(parameters, "orderNumber", orderNumber);
            return new CommandWrapper(command, parameters);
        }

        /// <summary>
        /// Rewrites foreign keys equal to oldKey to newKey, only for child rows at the given order
        /// number. The parameters are built fresh here; oldKey is passed as given and newKey as a
        /// string.
        /// </summary>
        public CommandWrapper GetForeignKeyReassignCommand(ForeignKeyModel foreignKey, object oldKey, Guid newKey, int orderNumber)
        {
            var columnsToUpdate = foreignKey.Column.Name + "=@newKey, " + SetModifiedColumn(ModificationType.ForeignKey);

            string condition = foreignKey.Column.Name + $"=@oldKey AND {_temporaryDBModel.OrderColumn}=@orderNumber";
            var values = new Dictionary<string, object>()
            {
                ["oldKey"] = oldKey,
                ["newKey"] = newKey.ToString(),
                ["orderNumber"] = orderNumber
            };
            var command = $"UPDATE {foreignKey.Table.Name} SET {columnsToUpdate} WHERE {condition}";
            return new CommandWrapper(command, values);
        }

        public static string GetConstraintConditionStr(ConstraintWrapper constraint, bool equal, string? namePrefix=null, IDictionary<string, string> expressions=null)
        {
            return String.Join(" AND ", constraint.Model.Columns.Select(c =>
            {
                // The found key keeps the dictionary's own spelling for the lookup, while the
                // parameter name is always built from c.Name.
                string foundColumnValueKey = constraint.Values.Keys.First(v => v.Equals(c.Name, StringComparison.InvariantCultureIgnoreCase));
                var foundColumnValue = constraint.Values[foundColumnValueKey];
                if (expressions == null)
                {
                    if (!equal)
                    {
                        if (foundColumnValue is not null and not DBNull)
                        {
                            // EX: 'LOWER(Body.CustomerId) <> LOWER(@CustomerId)' (not equal as string comparison)
                            return $"{CommandGenerator.TransformColumn(c, c.Name)}<>{CommandGenerator.TransformColumn(c, "@" + namePrefix + c.Name)}";
                        }
                        else // EX: 'Body.CustomerId is not null' (not equal as null with anything)
                        {
                            return $"{c.Name} is not null";
                        }
                    }
                    else
                    {
                        if (foundColumnValue is not null and not DBNull)
                        {
                            // EX: 'LOWER(Body.CustomerId) = LOWER(@CustomerId)' (equal as string comparison)
                            return $"{CommandGenerator.TransformColumn(c, c.Name)}={CommandGenerator.TransformColumn(c, "@" + namePrefix + c.Name)}";
                        }
                        else // EX: 'Body.CustomerId is null' (equal as null with null)
                        {
                            return $"{c.Name} is null";
                        }
                    }
                }
                else
                {
                    if (!equal)
                    {
                        if (foundColumnValue is not null and not DBNull)
                        {
                            // EX: 'LOWER(Body.CustomerId) <> LOWER(@CustomerId)' (not equal as string comparison)
                            return $"{CommandGenerator.TransformColumn(c, expressions[c.Name])}<>{CommandGenerator.TransformColumn(c, "@" + namePrefix + c.Name)}";
                        }
                        else // EX: 'Body.CustomerId is not null' (not equal as null with anything)
                        {
                            return $"{expressions[c.Name]} is not null";
                        }
                    }
                    else
                    {
                        if (foundColumnValue is not null and not DBNull)
                        {
                            // EX: 'LOWER(Body.CustomerId) = LOWER(@CustomerId)' (equal as string comparison)
                            return $"{CommandGenerator.TransformColumn(c, expressions[c.Name])}={CommandGenerator.TransformColumn(c, "@" + namePrefix + c.Name)}";
                        }
                        else // EX: 'Body.CustomerId is null' (equal as null with null)
                        {
                            return $"{expressions[c.Name]} is null";
                        }
                    }
                }
            }));
        }

        /// <summary>
        /// Same predicates as the bool overload, but the direction of each column comes from
        /// constraint.Types: Equal gives = or IS NULL, and any other type gives &lt;&gt; or IS NOT
        /// NULL. Calls such as GetConstraintConditionStr(constraint, null, expressions) bind to
        /// this overload, because null cannot convert to bool.
        /// </summary>
        public static string GetConstraintConditionStr(ConstraintWrapper constraint, string? namePrefix = null, IDictionary<string, string> expressions = null)
        {
            return String.Join(" AND ", constraint.Model.Columns.Select(c =>
            {
                string foundColumnValueKey = constraint.Values.Keys.First(v => v.Equals(c.Name, StringComparison.InvariantCultureIgnoreCase));
                var foundColumnValue = constraint.Values[foundColumnValueKey];
                var type = ComparisonType.Equal;
                // When Types is null the call is skipped and Equal stands. When Types lacks the
                // key, TryGetValue writes the enum's default value into type.
                constraint.Types?.TryGetValue(foundColumnValueKey, out type);
                if (expressions == null)
                {
                    if (type != ComparisonType.Equal)
                    {
                        if (foundColumnValue is not null and not DBNull)
                        {
                            // EX: 'LOWER(Body.CustomerId) <> LOWER(@CustomerId)' (not equal as string comparison)
                            return $"{CommandGenerator.TransformColumn(c, c.Name)}<>{CommandGenerator.TransformColumn(c, "@" + namePrefix + c.Name)}";
                        }
                        else // EX: 'Body.CustomerId is not null' (not equal as null with anything)
                        {
                            return $"{c.Name} is not null";
                        }
                    }
                    else
                    {
                        if (foundColumnValue is not null and not DBNull)
                        {
                            // EX: 'LOWER(Body.CustomerId) = LOWER(@CustomerId)' (equal as string comparison)
                            return $"{CommandGenerator.TransformColumn(c, c.Name)}={CommandGenerator.TransformColumn(c, "@" + namePrefix + c.Name)}";
                        }
                        else // EX: 'Body.CustomerId is null' (equal as null with null)
                        {
                            return $"{c.Name} is null";
                        }
                    }
                }
                else
                {
                    if (type != ComparisonType.Equal)
                    {
                        if (foundColumnValue is not null and not DBNull)
                        {
                            // EX: 'LOWER(Body.CustomerId) <> LOWER(@CustomerId)' (not equal as string comparison)
                            return $"{CommandGenerator.TransformColumn(c, expressions[c.Name])}<>{CommandGenerator.TransformColumn(c, "@" + namePrefix + c.Name)}";
                        }
                        else // EX: 'Body.CustomerId is not null' (not equal as null with anything)
                        {
                            return $"{expressions[c.Name]} is not null";
                        }
                    }
                    else
                    {
                        if (foundColumnValue is not null and not DBNull)
                        {
                            // EX: 'LOWER(Body.CustomerId) = LOWER(@CustomerId)' (equal as string comparison)
                            return $"{CommandGenerator.TransformColumn(c, expressions[c.Name])}={CommandGenerator.TransformColumn(c, "@" + namePrefix + c.Name)}";
                        }
                        else // EX: 'Body.CustomerId is null' (equal as null with null)
                        {
                            return $"{expressions[c.Name]} is null";
                        }
                    }
                }
            }));
        }

        /// <summary>
        /// Builds an inline IN list: each value is single-quoted with embedded quotes doubled, and
        /// a null or empty list returns null. Example: ["a", "O'B"] gives "Col IN ('a','O''B')". A
        /// null element becomes ''.
        /// </summary>
        public static string GetConstraintInConditionStr(string columnName, IList<string> values)
        {
            if (values == null || values.Count == 0)
            {
                return null;
            }
            // A single value skips the builder but produces the same shape, e.g. "Col IN ('a')".
            if (values.Count < 2)
            {
                return columnName + " IN ('" + values[0]?.Replace("'", "''") + "')";
            }

            StringBuilder sb = new StringBuilder();
            sb.Append("(");
            for (int i = 0; i < values.Count; i++)
            {
                string value = values[i]?.Replace("'", "''");
                // Only the last value is written without a trailing comma.
                if (values.Count - 1 == i)
                {
                    sb.Append($"'{value}'");
                }
                else
                {
                    sb.Append($"'{value}',");
                }
            }
            sb.Append(")");

            return $"{columnName} IN {sb}";
        }

        public CommandWrapper GetTotalChildrenCountCommand(ConstraintWrapper primaryKey, IReadOnlyList<(string table, string foreinKey)> parameters)
        {
            
            return new CommandWrapper("SELECT " + string.Join(" + ", parameters.Select(p => $"(SELECT COUNT(*) FROM {p.table} WHERE {p.foreinKey}=@{primaryKey.Model.Columns.Single().Name})")), primaryKey.Values);
        }

        /// <summary>
        /// Picks one primary key of a row with no children in any listed table. The row must be
        /// undeleted when a deleted column is given and must match the optional constraint. Rows
        /// are ordered by each order expression descending and then by order number descending, and
        /// LIMIT 1 keeps the top one. Parameters are the constraint's values, or null when there is
        /// no constraint.
        /// </summary>
        public CommandWrapper GetNewestRowPKWithNoChildrenCommand(
            PrimaryKeyModel primaryKey,
            ColumnModel deletedColumn, 
            IReadOnlyList<(string table, string foreinKey)> parameters, 
            IReadOnlyList<string> orderExpressions,
            ConstraintWrapper rowRemoveConstraint = null,
            IDictionary<string, string> expressions=null)
        {
            var pkColumn = primaryKey.Columns.Single().Name;
            // The removal constraint goes through the Types-based overload; when there is no
            // constraint, the empty string adds no extra condition.
            string rowRemoveStr = rowRemoveConstraint != null ? GetConstraintConditionStr(rowRemoveConstraint, expressions: expressions) : string.Empty;
            string whereStr = "_COUNT = 0";
            whereStr = deletedColumn == null ? whereStr : whereStr + $" AND {deletedColumn.Name} IS NULL";
            whereStr = string.IsNullOrEmpty(rowRemoveStr) ? whereStr : whereStr + $" AND {rowRemoveStr}";

            // The child count is a correlated subquery per row, aliased _COUNT so the WHERE clause
            // can require zero.
            var query = $"SELECT {pkColumn}, ({string.Join(" + ", parameters.Select(p => $"(SELECT COUNT(*) FROM {p.table} WHERE {p.foreinKey}={pkColumn})"))}) AS _COUNT\r\n" +
                          $"                      FROM {primaryKey.ParentTable.Name} WHERE {whereStr} ORDER BY {string.Join(",", orderExpressions.Select(e => $"{e} DESC"))}, {_temporaryDBModel.OrderColumn} DESC LIMIT 1";
            return new CommandWrapper(query, rowRemoveConstraint?.Values);
        }

        /// <summary>
        /// Soft-deletes the rows chosen by GetRowsWithNoChildrenToDeleteCommand through a
        /// primary-key IN subquery, stamping the UTC time and raising the modification code to
        /// Deleted. It throws when the table has no deleted column.
        /// </summary>
        public CommandWrapper GetSetRowsAsDeletedWithNotChildrenCommand(
            PrimaryKeyModel primaryKey,
            ForeignKeyModel foreignKey,
            IReadOnlyList<(string table, string foreinKey)> parameters, 
            Dictionary<string, string> orderColumnExpressions,
            RowConstraint rowConstraint=null)
        {
            var pkColumn = primaryKey.Columns.Single().Name;
            if (primaryKey.ParentTable.IsDeletedColumn == null)
            {
                throw new Exception("Could not set as deleted the conflicted rows from the " + primaryKey.ParentTable.Name + " table - no _Deleted column");
            }

            string innerCommand = GetRowsWithNoChildrenToDeleteCommand(primaryKey, foreignKey, parameters, orderColumnExpressions, rowConstraint);
            string conditionStr = $"{pkColumn} IN ({innerCommand})";

            var columnsToUpdate = $"{primaryKey.ParentTable.IsDeletedColumn.Name}=@is_deleted, {SetModifiedColumn(ModificationType.Deleted)}";
            var command = $"UPDATE {primaryKey.ParentTable.Name} SET {columnsToUpdate} WHERE {conditionStr}";
            // Copies the RowConstraint's parameters into a new dictionary so adding is_deleted
            // leaves the caller's unchanged. Add throws if they already contain is_deleted.
            var parametersAfter = rowConstraint?.Parameters?.Select(x => KeyValuePair.Create(x.Key, x.Value))?.ToDictionary() ?? new Dictionary<string, object>();
            parametersAfter.Add("is_deleted", DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture));
            return new CommandWrapper(command, parametersAfter);
        }
        /// <summary>
        /// Groups rows by their foreign-key value and ranks each group by children count
        /// descending, then by the order expressions descending. It returns the keys of the rows
        /// below rank 1 that have no children, so each group's top row survives even when it has
        /// none. Example: a group with R1 (2 children), R2 (0) and R3 (0) returns R2 and R3.
        /// </summary>
        private string GetRowsWithNoChildrenToDeleteCommand(
            PrimaryKeyModel primaryKey,
            ForeignKeyModel foreignKey,
            IReadOnlyList<(string table, string foreinKey)> childrenTables,
            Dictionary<string, string> orderColumnExpressions,
            RowConstraint rowConstraint = null)
        {
            if (primaryKey.ParentTable?.IsDeletedColumn == null)
            {
                throw new Exception("Could not set as deleted the conflicted rows from the " + primaryKey.ParentTable.Name + " table - no _Deleted column");
            }

            var primaryKeyColumn = primaryKey.Columns.Single().Name;
            var foreignKeyColumn = foreignKey.Column.Name;
            // Each dictionary Value is evaluated against the inner query's output, whose columns
            // include the dictionary Keys.
            var orderByClause = string.Join(", ", orderColumnExpressions.Select(o => o.Value + " DESC"));


            // _ORDER > 1 keeps each group's top-ranked row out of the result, and childrenCount <
            // 1 limits it to rows with no children.
            var whereStr = "childrenCount < 1 AND _ORDER > 1";
            if (!string.IsNullOrEmpty(rowConstraint?.ConditionSql))
            {
                whereStr += " AND " + rowConstraint.ConditionSql;
            }

            // RowConstraint columns are carried through both subqueries so its ConditionSql can
            // refer to them in the outer WHERE.
            var subQueryColumns = new List<string>() { primaryKeyColumn, $"row_number() OVER (PARTITION BY {foreignKeyColumn} ORDER BY {"childrenCount"} DESC, {orderByClause}) AS {"_ORDER"}", "childrenCount" };
            // A null ColumnNames makes the lifted comparison false, so no extra columns are added.
            if (rowConstraint?.ColumnNames?.Count() > 0)
            {
                subQueryColumns.Add(string.Join(",", rowConstraint.ColumnNames));
            }

            string innerCommand = GetRowsWithNoChildrenToDeleteCommandInnerQuery(primaryKey, foreignKeyColumn, childrenTables, orderColumnExpressions, rowConstraint);

            return $"SELECT {primaryKeyColumn} FROM " +
                   $"(SELECT {string.Join(", ", subQueryColumns)} " +
                   $"FROM ({innerCommand}) innerSubQuery) subQuery " +
                   $"WHERE {whereStr}";
        }

        /// <summary>
        /// Produces one row per undeleted row of the parent table. Each row has its key, the
        /// grouping column, the order keys, any constraint columns and a childrenCount built from
        /// joins to per-child-table counts.
        /// </summary>
        private string GetRowsWithNoChildrenToDeleteCommandInnerQuery(
            PrimaryKeyModel primaryKey,
            string parentKey,
            IReadOnlyList<(string table, string key)> childrenTables,
            Dictionary<string, string> orderColumnExpressions,
            RowConstraint rowConstraint)
        {
            var deletedColumn = primaryKey.ParentTable.IsDeletedColumn.Name;
            var pkColumn = primaryKey.Columns.Single().Name;
            var subQueryOrderColumns = string.Join(", ", orderColumnExpressions.Keys);
            var childrenCountExpression = BuildChildrenCountExpression(childrenTables);

            var subQueryInnerColumns = new List<string> { pkColumn, parentKey, subQueryOrderColumns, childrenCountExpression };
            if (rowConstraint?.ColumnNames?.Count() > 0)
            {
                subQueryInnerColumns.Add(string.Join(",", rowConstraint.ColumnNames));
            }

            // Each child table is first reduced to one row per foreign-key value, with its count
            // aliased as the lower-cased table name plus _count. LEFT JOIN keeps rows that have no
            // children, with NULL counts.
            var childrenJoins = string.Join("\n", childrenTables.Select(ct =>
                $"LEFT JOIN (SELECT {ct.key}, COUNT(*) AS {ct.table.ToLower()}_count " +
                $"FROM {ct.table} GROUP BY {ct.key}) AS {ct.table}_Count ON {ct.key}={pkColumn}"
            ));

            return $"SELECT {string.Join(", ", subQueryInnerColumns)} " +
                   $"FROM {primaryKey.ParentTable.Name} {childrenJoins} " +
                   $"WHERE {deletedColumn} IS NULL";
        }

        /// <summary>
        /// Adds up the per-table counts, and COALESCE turns a missing join row into 0. Example:
        /// tables Orders and Notes give "(COALESCE(orders_count, 0) + COALESCE(notes_count, 0)) AS
        /// childrenCount". The aliases are lower-cased to match the join aliases.
        /// </summary>
        private string BuildChildrenCountExpression(IEnumerable<(string table, string key)> childrenTables)
        {
            string buildLines = string.Join(" + ", childrenTables.Select(ct => $"COALESCE({ct.table.ToLower()}_count, 0)"));
            return $"({buildLines}) AS childrenCount";
        }

        /// <summary>
        /// Numbers the rows in each group that shares the same unique-column values, latest first
        /// by the order columns, limited to undeleted rows when the table has a deleted column. It
        /// returns the primary keys of every row but the first in each group. expressions must not
        /// be null: its Keys are added to the CTE's columns, Union dropping a repeat of the key,
        /// and its Values become extra outer conditions. No parameters are passed. Example: unique
        /// [Code] and order [Updated] return every row except the latest one for each Code.
        /// </summary>
        public CommandWrapper GetRowsIfMoreThanSingleCommand(TableModel tableModel, IReadOnlyList<string> uniqueColumns, IReadOnlyList<string> orderColumns, IDictionary<string, string> expressions=null)
        {
            var selectColumn = tableModel.PrimaryKey.Columns.Single().Name;
            string deletedColumn = tableModel.IsDeletedColumn?.Name; 
            string deletedColumnStr = string.IsNullOrEmpty(deletedColumn) ? "" : " WHERE " + deletedColumn + " is null";
            string columnsToSelect = String.Join(", ", expressions.Keys.Union(new string[] { selectColumn }));
            string orderByStr = String.Join(", ", orderColumns?.Select(c => c + " DESC"));
            string uniqueColumnsStr = String.Join(", ", uniqueColumns);
            string query = $"WITH CTE AS (" +
                            $"SELECT {columnsToSelect}, ROW_NUMBER() OVER (PARTITION BY {uniqueColumnsStr} ORDER BY {orderByStr}) row_num FROM {tableModel.Name}{deletedColumnStr}" +
                            $")\n" +
                            $"SELECT {selectColumn} FROM CTE WHERE row_num > 1 {(string.IsNullOrEmpty(string.Join(" AND", expressions.Values)) ? String.Join(" AND", expressions.Values) : "AND " + String.Join(" AND", expressions.Values))}";

            return new CommandWrapper(query, null);
        }

        public string GetUpdateDatabseCondition(ConstraintWrapper constraint)
        {
            string conditionStr = GetConstraintConditionStr(constraint);
            var deletedColumn = constraint.Model.ParentTable.IsDeletedColumn;
            var primaryKeyColumns = constraint.Model.ParentTable.PrimaryKey.Columns;
            // Any overlap between the constraint's columns and the primary-key columns counts as a
            // primary-key constraint.
            bool isPrimaryKey = constraint.Model.Columns.Where(c => primaryKeyColumns.Contains(c)).ToList().Count > 0;

            if (deletedColumn == null || isPrimaryKey)
            {
                return conditionStr;
            }

            return $"{conditionStr} AND ({deletedColumn.Name}=@{deletedColumn.Name} OR @{_temporaryDBModel.ModifiedColum}={(int)ModificationType.RowUpdated})";
        }

        #region IndexFixer
        /// <summary>
        /// Produces "Mod=(CASE WHEN N &gt; Mod THEN N ELSE Mod END)", where N is the enum's integer
        /// value, so the larger code wins. Example: stored 2 and new 5 give 5, while stored 5 and
        /// new 2 keep 5. A NULL stored code stays NULL.
        /// </summary>
        internal string SetModifiedColumn(ModificationType modificationType)
        {
            return $"{_temporaryDBModel.ModifiedColum}=({GetMaxValue(((int)modificationType).ToString(), _temporaryDBModel.ModifiedColum)})";
        }

        /// <summary>
        /// Builds a constraint on the table's first primary-key column with the conflict item's Id
        /// and TargetOrder. The WHERE clause covers only the primary-key columns, but the extra
        /// order entry makes methods that check for the order column, such as
        /// GetSetRowsAsDeletedCommand and GetForeignKeyDeleteCommand, add an order filter.
        /// </summary>
        internal ConstraintWrapper GetConflictConstraintWrapper(TableModel tableModel, ITableConflictItem item)
        {
            var primaryKey = tableModel.PrimaryKey;
            string pkColumn = primaryKey.Columns.First().Name;
            string orderColumn = _temporaryDBModel.OrderColumn;
            var values = new Dictionary<string, object>()
            {
                [pkColumn] = item.Id,
                [orderColumn] = item.TargetOrder
            };

            return new ConstraintWrapper(primaryKey, values);
        }

        #endregion

        /// <summary>
        /// Joins two KeyValuePairs and returns new dictionary
        /// </summary>
        private IDictionary<string, object> ConcatParameters(IDictionary<string, object> l, string key, object value)
        {
            // Adding a key that l already contains makes the inner ToDictionary throw.
            return ConcatParameters(l, new List<KeyValuePair<string, object>>() { new KeyValuePair<string, object>(key, value) });
        }

        /// <summary>
        /// Joins more than one KeyValuePairs and returns new dictionary
        /// </summary>
        private IDictionary<string, object> ConcatParameters(IDictionary<string, object> l, IEnumerable<KeyValuePair<string, object>> r)
        {
            // l's entries come first. A key present on both sides throws ArgumentException instead
            // of being overwritten.
            return l.Concat(r).ToDictionary(p => p.Key, p => p.Value);
        }

        /// <summary>
        /// A DTO (data transfer object) that contains the targeted order number and the comparison type.
        /// </summary>
        public record TargetOrderComparisonData(int TargetOrderNumber, ComparisonType ComparisonType = ComparisonType.NotEqual);

        /// <summary>
        /// A DTO class to contain a row's constraint information.
        /// </summary>
        /// <param name="ConditionSql">The SQL condition used for the database row. E.g. "Id = @0AND Type > @Type"</param>
        /// <param name="ColumnNames">The column names that the select SQL statement will provide.</param>
        /// <param name="Parameters">The SQL parameters used in the "ConditionSql". E.g. "@0" and "@Type" parameters. 
        /// The parameter keys and values as dictionary, where key - parameter on the ConditionSql e.g. "Id", value - identifier e.g. Guid of the id.</param>
        public record RowConstraint(string ConditionSql, IEnumerable<string> ColumnNames = null, IReadOnlyDictionary<string, object> Parameters = null);
    }
}

/*
 * Merges duplicate rows of one table in two stages. First a SQL query finds groups of rows that
 * share all the plain matching columns. Then each group is loaded in merge order and split in
 * memory into matches by the tolerant columns. For each match of two or more rows, references to
 * each later row are moved to the first row, and the later row is deleted or marked deleted.
 * RemoveDuplicatesAsync sets the fields the private helpers use, so it must run before them.
 */
using System.Globalization;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.Shared;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Helpers;
using Valvaria.Project.Model;

namespace Valvaria.Merger;

/// <summary>
/// Differential merge of one table where some of the matching columns are numbers compared with a
/// tolerance: rows match when the plain columns are equal and each tolerant column differs by less
/// than its tolerance. Within a match the row of the lowest merge order is kept, takes the newer
/// values, receives the references of the others, and the others are removed.
/// </summary>
public class DifferentialToleranceMergeStrategy : IMergeStrategy
{
    /// <summary>
    /// The single table this strategy works on.
    /// </summary>
    private readonly string _tableName;
    /// <summary>
    /// Order is kept: it sets the order of the AND terms in the SQL condition and of the plain
    /// index columns.
    /// </summary>
    private readonly IReadOnlyList<UniqueColumn> _uniqueColumns;

    /// <summary>
    /// These four are assigned at the start of RemoveDuplicatesAsync; null! only quiets the
    /// compiler, so they are unset until then.
    /// </summary>
    private TemporaryDatabaseModel _temporaryDBModel = null!;
    private CommandGenerator _commandGenerator = null!;
    private MergerConfiguration _configuration = null!;
    private Logger _logger = null!;

    public DifferentialToleranceMergeStrategy(string tableName, params UniqueColumn[] uniqueColumns)
    {
        _tableName = tableName;
        _uniqueColumns = uniqueColumns;

        // One relevant table, listing every matching column name, tolerant or not.
        RelevantTables = [new RelevantTableModel(tableName, uniqueColumns.Select(c => c.Name))];
    }

    /// <summary>
    /// A matching column; with a tolerance, values closer than it count as equal.
    /// </summary>
    public readonly struct UniqueColumn
    {
        public UniqueColumn(string name, decimal? tolerance = null)
        {
            Name = name;
            Tolerance = tolerance;
        }

        public string Name { get; }
        public decimal? Tolerance { get; }
        /// <summary>
        /// A null, zero or negative tolerance makes the column plain, so it must then be exactly
        /// equal.
        /// </summary>
        public bool IsTolerant => Tolerance is > 0;

        /// <summary>
        /// Example: column Depth with tolerance 0.05 prints as Depth[±0.05]; the debug log lists
        /// the columns in this form.
        /// </summary>
        public override string ToString() => IsTolerant ? $"{Name}[±{Tolerance}]" : Name;

        /// <summary>
        /// Lets a plain column be passed to the params constructor as just its name.
        /// </summary>
        public static implicit operator UniqueColumn(string name) => new UniqueColumn(name);
    }

    public IReadOnlyList<RelevantTableModel> RelevantTables { get; }

    public double StrategyProgressContribution => 5.6;

    public CommandWrapper? GetDuplicatesQueryCondition(TableModel table, IDictionary<string, object> row, DatabaseType databaseType)
    {
        // Table names compare ignoring case; any other table gets null, meaning no condition.
        if (!table.Name.Equals(_tableName, StringComparison.InvariantCultureIgnoreCase))
        {
            return null;
        }

        var parameters = new Dictionary<string, object>();
        var conditions = _uniqueColumns.Select(c =>
        {
            if (!c.IsTolerant)
            {
                // Plain columns use the common compare condition of CommandGenerator.
                return CommandGenerator.GetColumnCompare(table[c.Name]);
            }

            // The tolerance is written in invariant culture, with a dot as the decimal point, and
            // SQL casts it to REAL.
            parameters[c.Name + "_tolerance"] = c.Tolerance!.Value.ToString(CultureInfo.InvariantCulture);
            // Two NULLs match. With one NULL, ABS gives NULL and the term is not true. Example:
            // value 10.00 with tolerance 0.05 matches 9.96 but not 10.05, because the test is
            // strictly less than.
            return $"(({c.Name} IS NULL AND @{c.Name} IS NULL) OR ABS({c.Name} - @{c.Name}) < CAST(@{c.Name}_tolerance AS REAL))";
        }).ToList();

        // The terms are joined with AND, so a row must satisfy every column.
        return new CommandWrapper(string.Join(" AND ", conditions), parameters);
    }

    public async Task RemoveDuplicatesAsync(ProjectWrapper temporaryProject, TemporaryDatabaseModel temporaryDBModel, MergerConfiguration configuration, CancellationToken token)
    {
        _temporaryDBModel = temporaryDBModel;
        _commandGenerator = new CommandGenerator(temporaryDBModel);
        _configuration = configuration;
        _logger = Logger.Get<DifferentialToleranceMergeStrategy>(configuration.LogContext);
        _logger.Info(ValvaRiaMergerTranslations.DifferentialMergeStrategyLog, nameof(DifferentialToleranceMergeStrategy), _tableName);
        _logger.Debug(ValvaRiaMergerTranslations.DifferentialMergeStrategyDetailsLog, nameof(DifferentialToleranceMergeStrategy), _tableName, string.Join(", ", _uniqueColumns));

        var database = temporaryProject.UserDatabase;
        var table = database.Model[_tableName];
        // The tolerant columns are left out, so rows that differ only in them still land in one
        // group.
        var plainIndex = new IndexModel(table, "", [.. _uniqueColumns.Where(c => !c.IsTolerant).Select(c => table[c.Name])], false);

        // Candidates share the plain columns; the tolerant ones are compared row by row below.
        IReadOnlyList<IDictionary<string, object?>> groups;
        // All groups are read and the reader is closed before any command below runs on the same
        // connection.
        using (var reader = await database.Handler.ExecuteReaderAsync(database.Connection, _commandGenerator.GetDuplicatesCommand(plainIndex), token: token))
        {
            groups = await QueryHelper.ReadAllDataAsync(reader, token);
        }

        foreach (var group in groups)
        {
            // The group's plain column values become a constraint that fetches every row of the
            // group.
            var constraint = new ConstraintWrapper(plainIndex, plainIndex.Columns.ToDictionary(c => c.Name, c => group[c.Name]!));
            var rowsCommand = _commandGenerator.GetRowCommand(constraint);
            IReadOnlyList<IDictionary<string, object?>> rows;
            using (var reader = await database.Handler.ExecuteReaderAsync(database.Connection, rowsCommand.Sql, rowsCommand.Parameters, token: token))
            {
                // Sorting by the order column puts the lowest merge order first, and that row
                // becomes each match's master.
                rows = (await QueryHelper.ReadAllDataAsync(reader, token)).OrderBy(r => Convert.ToInt64(r[_temporaryDBModel.OrderColumn])).ToList();
            }

            // Single-row matches have nothing to merge.
            foreach (var match in GetMatches(rows).Where(m => m.Count > 1))
            {
                _logger.Debug(ValvaRiaMergerTranslations.ResolvingDuplicatesDifferentialLog, _tableName, constraint.Values.ToLoggable());
                await MergeMatchAsync(temporaryProject, table, match, token);
            }
        }
    }

    /// <summary>
    /// Puts each row (in merge order) with the first match whose first row it is close to.
    /// </summary>
    private List<List<IDictionary<string, object?>>> GetMatches(IReadOnlyList<IDictionary<string, object?>> rows)
    {
        var matches = new List<List<IDictionary<string, object?>>>();
        foreach (var row in rows)
        {
            // A row is compared only with the first row of each match. Example with tolerance
            // 0.05: rows 10.00, 10.04, 10.08 give matches {10.00, 10.04} and {10.08}, although
            // 10.04 and 10.08 are close. With no tolerant column, All is true, so every row joins
            // the first match.
            var match = matches.FirstOrDefault(m => _uniqueColumns.Where(c => c.IsTolerant).All(c => AreClose(m[0][c.Name], row[c.Name], c.Tolerance!.Value)));
            if (match is null)
            {
                matches.Add([row]);
            }
            else
            {
                match.Add(row);
            }
        }

        return matches;
    }

    private static bool AreClose(object? left, object? right, decimal tolerance)
    {
        // Null and DBNull both count as empty. Two empty values match and one empty value never
        // does, as in the SQL condition.
        bool leftEmpty = left is null or DBNull;
        bool rightEmpty = right is null or DBNull;
        if (leftEmpty || rightEmpty)
        {
            return leftEmpty && rightEmpty;
        }

        // Strictly less than, so a difference equal to the tolerance is no match. Conversion uses
        // invariant culture.
        return Math.Abs(Convert.ToDecimal(left, CultureInfo.InvariantCulture) - Convert.ToDecimal(right, CultureInfo.InvariantCulture)) < tolerance;
    }

    private async Task MergeMatchAsync(ProjectWrapper temporaryProject, TableModel table, List<IDictionary<string, object?>> match, CancellationToken token)
    {
        var database = temporaryProject.UserDatabase;
        // Lowest merge order, because the rows were sorted before GetMatches.
        var master = match[0];
        var masterKey = PrimaryKeyOf(table, master);
        long masterOrderNumber = Convert.ToInt64(master[_temporaryDBModel.OrderColumn]);
        // The master's deleted state is read once, from the row as it was loaded.
        bool isMasterDeleted = QueryHelper.IsRowDeleted(table, master.AsReadOnly());

        foreach (var row in match.Skip(1))
        {
            var rowKey = PrimaryKeyOf(table, row);
            // A copy of the master itself (same key) is left to the default strategy.
            if (ConstraintWrapper.AreEqual(rowKey, masterKey))
            {
                continue;
            }

            // References in both the meta and the user database move to the master before this row
            // is removed.
            foreach (var foreignKey in ReferencesProvider.GetReferencingForeignKeys(table, [temporaryProject.MetaDatabase, database]))
            {
                var updateReferencesCommand = _commandGenerator.GetForeignKeyUpdateCommand(foreignKey.Model, masterKey, rowKey);
                await foreignKey.Database.Handler.ExecuteAsync(foreignKey.Database.Connection, updateReferencesCommand.Sql, updateReferencesCommand.Parameters, token);
            }

            // As in the differential merge: rows of another deleted state leave the master as it is.
            if (isMasterDeleted == QueryHelper.IsRowDeleted(table, row.AsReadOnly()))
            {
                // Merges this row's values into the master, passing the master's order number to
                // the generated update.
                var updateCommand = _commandGenerator.GetRowDifferentialUpdateCommand(masterKey, masterOrderNumber, row!);
                await database.Handler.ExecuteAsync(database.Connection, updateCommand.Sql, updateCommand.Parameters, token);
            }

            // Removal targets this key with exactly this order number, so rows with the same key
            // and another order number stay.
            int rowOrderNumber = Convert.ToInt32(row[_temporaryDBModel.OrderColumn]);
            // Without delete support the row is only marked deleted and stays in the table.
            var removeCommand = _configuration.IsDeleteAvailable
                ? _commandGenerator.GetDeleteRowsCommand(rowKey, new CommandGenerator.TargetOrderComparisonData(rowOrderNumber, ComparisonType.Equal))
                : _commandGenerator.GetSetRowsAsDeletedCommand(rowKey, new CommandGenerator.TargetOrderComparisonData(rowOrderNumber, ComparisonType.Equal));
            await database.Handler.ExecuteAsync(database.Connection, removeCommand.Sql, removeCommand.Parameters, token);
        }
    }

    /// <summary>
    /// Key columns are looked up ignoring case; a row lacking a key column makes First throw.
    /// </summary>
    private static ConstraintWrapper PrimaryKeyOf(TableModel table, IDictionary<string, object?> row) =>
        new(table.PrimaryKey!, table.PrimaryKey!.Columns.ToDictionary(c => c.Name, c => row.First(v => v.Key.Equals(c.Name, StringComparison.OrdinalIgnoreCase)).Value!));
}

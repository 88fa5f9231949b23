/*
 * Resolves duplicate values in one chosen column of one table by renaming them, so that column
 * stays unique when rows from two projects are combined. RemoveDuplicatesAsync stores the
 * temporary database model, command generator, configuration and logger in fields, then runs the
 * rename pass on the temporary project's user database. The rename pass queries groups of rows
 * that share a value. In each group the row with the lowest order number keeps its value, and the
 * other rows get a numeric suffix. GetDuplicatesQueryCondition gives callers a comparison on that
 * column for the same table only.
 */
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
/// Adding only merge strategy uses chosen column to store src and target orders - the main goal of this strategy is to preserve primary key as unique
/// in added table from target project (src rows could be removed from merged file).
/// </summary>
public class AddOnlyMergeStrategy : IMergeStrategy
{
    private readonly string _tableName;
    private readonly string _uniqueColumnName;

    /// <summary>
    /// These fields are filled by RemoveDuplicatesAsync, so the private rename pass depends on that
    /// call having run first.
    /// </summary>
    private TemporaryDatabaseModel _temporaryDBModel = null!;
    private CommandGenerator _commandGenerator = null!;
    private MergerConfiguration _configuration = null!;
    private Logger _logger = null!;
    public AddOnlyMergeStrategy(string tableName, string uniqueColumnName)
    {
        _tableName = tableName;
        _uniqueColumnName = uniqueColumnName;

        // The strategy reports exactly one relevant table, with the unique column as its only
        // listed column.
        RelevantTables = [new RelevantTableModel(tableName, [uniqueColumnName])];
    }

    public IReadOnlyList<RelevantTableModel> RelevantTables { get; }

    public double StrategyProgressContribution
    {
        // This is a relative weight: StrategiesProgress scales it against the other strategies'
        // weights to get this strategy's share of the progress bar.
        get => 2.0;
    }

    public Task RemoveDuplicatesAsync(
        ProjectWrapper temporaryProject,
        TemporaryDatabaseModel temporaryDBModel,
        MergerConfiguration configuration,
        CancellationToken token
    )
    {
        _temporaryDBModel = temporaryDBModel;
        _commandGenerator = new CommandGenerator(temporaryDBModel);
        _configuration = configuration;
        _logger = Logger.Get<AddOnlyMergeStrategy>(configuration.LogContext);

        _logger.Info(ValvaRiaMergerTranslations.AddOnlyMergeLog, nameof(AddOnlyMergeStrategy), _tableName);
        _logger.Debug(ValvaRiaMergerTranslations.AddOnlyMergeDetailsLog, nameof(AddOnlyMergeStrategy), _tableName, _uniqueColumnName);

        return RenameTableDuplicatesAsync(temporaryProject.UserDatabase, token);
    }

    public CommandWrapper? GetDuplicatesQueryCondition(
        TableModel table,
        IDictionary<string, object?> row,
        DatabaseType databaseType
    )
    {
        // The table name is matched case-insensitively. Any other table gets null, meaning this
        // strategy adds no duplicate condition for it.
        if (!table.Name.Equals(_tableName, StringComparison.InvariantCultureIgnoreCase))
        {
            return null;
        }

        return new CommandWrapper(CommandGenerator.GetColumnCompare(table[_uniqueColumnName]));
    }

    private async Task RenameTableDuplicatesAsync(DatabaseWrapper database, CancellationToken token)
    {
        var table = database.Model[_tableName];

        // This is a unique index model over the chosen column alone, so the duplicates query
        // returns one row per value that occurs more than once.
        IndexModel constraintModel = new IndexModel(table, "", [table[_uniqueColumnName]], true);

        // store base primary key
        var basePrimaryKey = table.PrimaryKey;
        // change primary key constraint to order column only
        table.PrimaryKey = new PrimaryKeyModel("", table, [new ColumnModel(table, _temporaryDBModel.OrderColumn, false, ColumnDataType.Int)]);

        int depth = 0;
        // Renaming can create a value that already exists, so each pass reruns the duplicates
        // query. The loop ends only on a pass that finds no duplicates, or on the depth guard.
        while (true)
        {
            // prevent loop errors, if key is not changed, etc.
            if (++depth > 1000)
            {
                throw new Exception($"Too many {_tableName} duplicates, stopped at depth {depth}");
            }

            var query = _commandGenerator.GetDuplicatesCommand(constraintModel);
            using var reader = await database.Handler.ExecuteReaderAsync(database.Connection, query, token: token);

            var readerColumns = reader.GetAllColumns();
            bool any = false;

            while (await reader.ReadAsync(token))
            {
                any = true;
                var constraint = new ConstraintWrapper(constraintModel, reader.ToDictionary(readerColumns));

                _logger.Debug(ValvaRiaMergerTranslations.ResolvingDuplicatesLog, _tableName, depth, constraint.Values.ToLoggable()!);

                // search for min change number in all changes of row and use it as valid.
                var minNumber = await QueryHelper.GetTargetOrderNumber(_commandGenerator, database, constraint, token: token, max: false);
                var minPrimaryKey = new ConstraintWrapper(table.PrimaryKey, new Dictionary<string, object?>
                {
                    { _temporaryDBModel.OrderColumn, (long)minNumber }
                });

                // substitute all duplicate rows, with greater OrderNumber, with new primary key
                var allPrimaryKeys = await QueryHelper.GetAllPrimaryKeysAsync(_commandGenerator, database, constraint, token: token);
                // Every other row's key is joined with the group's constraint, so the update below
                // targets a single row by both its order number and its shared value.
                var duplicatesKeys = allPrimaryKeys
                    .Where(p => !AreEqual(p, minPrimaryKey))
                    .Select(p => ConstraintWrapper.Concat(p, constraint));

                // The counter i is shared by all rows of one group, so each row gets its own
                // suffix. For example, if "A" has order numbers 3, 5 and 8, row 3 keeps "A" and
                // rows 5 and 8 become "A.1" and "A.2", unless a suffix is already in use.
                int i = 0;
                foreach (var duplicateKey in duplicatesKeys)
                {
                    bool existsKey = false;
                    do
                    {
                        ++i;
                        // Only values whose column names contain "key" are checked for reuse, each
                        // with ".i" appended. If there are none, the first i is taken without a
                        // check.
                        if (duplicateKey.Values
                            .Where(x => x.Key.ToLower().Contains("key"))
                            .ToDictionary(x => x.Key, y => y.Value)
                            is { Count: > 0 } dict)
                        {
                            var values = dict.ToDictionary(x => x.Key, y => (object?)$"{y.Value}.{i}");

                            existsKey = QueryHelper.CheckKeyIsUsed(_configuration, database, _tableName, _uniqueColumnName, values);
                        }
                    }
                    while (existsKey);

                    var concatOperator = CommandGenerator.GetConcatOperator(database.Handler.Address.Type);
                    // This appends ".i" using the database's concatenation operator. COALESCE
                    // turns a null value into an empty string, so a null becomes just ".i".
                    var updatePrimaryKeyCommand = _commandGenerator.GetColumnUpdateByConstraintCommand(duplicateKey, [(_uniqueColumnName, $"COALESCE({_uniqueColumnName}, '') {concatOperator} '.{i}'")]);
                    await database.Handler.ExecuteAsync(database.Connection, updatePrimaryKeyCommand.Sql, updatePrimaryKeyCommand.Parameters, token);
                }
            }

            // A pass that read no duplicate rows means the column is now unique.
            if (!any)
            {
                break;
            }
        }

        // restore primary key in the model, not database (not required due to models manipulations)
        table.PrimaryKey = basePrimaryKey;
    }

    private bool AreEqual(ConstraintWrapper l, ConstraintWrapper r)
    {
        // This returns true when every key/value pair of l also appears in r, so it is a subset
        // test and not symmetric.
        return !l.Values.Except(r.Values).Any();
    }
}

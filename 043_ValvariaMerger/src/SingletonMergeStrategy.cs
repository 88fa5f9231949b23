using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.ProjectMerge.MergeCondition;
using Valvaria.Merger.Shared;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Helpers;
using Valvaria.Project.Model;

namespace Valvaria.Merger;

/// <summary>
/// Keeps a single live row among the rows of a table that meet a condition and share the unique
/// columns (e.g. one flagged inspection per section): the newest by the order columns stays, the
/// others are removed with their children (marked deleted where deleting is not available).
/// </summary>
public class SingletonMergeStrategy : IMergeStrategy
{
    private readonly string _tableName;
    private readonly IReadOnlyList<string> _orderColumns;
    private readonly IReadOnlyList<string> _uniqueColumns;
    private readonly ValueCondition _condition;

    private CommandGenerator _commandGenerator = null!;
    private MergerConfiguration _configuration = null!;
    private Logger _logger = null!;

    public SingletonMergeStrategy(string tableName, IReadOnlyList<string> orderColumns, IReadOnlyList<string> uniqueColumns, ValueCondition condition)
    {
        _tableName = tableName;
        _orderColumns = orderColumns;
        _uniqueColumns = uniqueColumns;
        _condition = condition;

        RelevantTables = [new RelevantTableModel(tableName, orderColumns.Union(uniqueColumns).Append(condition.ColumnName!))];
    }

    public IReadOnlyList<RelevantTableModel> RelevantTables { get; }

    public double StrategyProgressContribution => 2.0;

    /// <summary>
    /// Rows sharing the unique columns that meet the condition.
    /// </summary>
    public CommandWrapper? GetDuplicatesQueryCondition(TableModel table, IDictionary<string, object> row, DatabaseType databaseType)
    {
        if (!table.Name.Equals(_tableName, StringComparison.InvariantCultureIgnoreCase))
        {
            return null;
        }

        return new CommandWrapper(string.Join(" AND ", _uniqueColumns.Select(c => CommandGenerator.GetColumnCompare(table[c])).Append(_condition.GetConditionString())), _condition.Parameters);
    }

    public async Task RemoveDuplicatesAsync(ProjectWrapper temporaryProject, TemporaryDatabaseModel temporaryDBModel, MergerConfiguration configuration, CancellationToken token)
    {
        _commandGenerator = new CommandGenerator(temporaryDBModel);
        _configuration = configuration;
        _logger = Logger.Get<SingletonMergeStrategy>(configuration.LogContext);
        _logger.Info(ValvaRiaMergerTranslations.CustomMergeStrategyLog, nameof(SingletonMergeStrategy), _tableName);
        _logger.Debug(ValvaRiaMergerTranslations.CustomMergeStrategyDetailsLog, nameof(SingletonMergeStrategy), _tableName, _condition.GetConditionString());

        var database = temporaryProject.UserDatabase;
        var table = database.Model[_tableName];

        // Rows after the first (newest) of each group of unique values that meet the condition.
        var command = _commandGenerator.GetRowsIfMoreThanSingleCommand(table, _uniqueColumns, _orderColumns, ValueCondition.GetConstaintExpresssions([_condition]));
        var primaryKeyColumn = table.PrimaryKey!.Columns.Single().Name;
        IReadOnlyList<IDictionary<string, object?>> rows;
        using (var reader = await database.Handler.ExecuteReaderAsync(database.Connection, command.Sql, _condition.Parameters, token: token))
        {
            rows = await QueryHelper.ReadAllDataAsync(reader, token);
        }

        // Before the default strategy a row can have copies from several projects. A key listed for
        // fewer copies than it has live rows is the kept row itself, whose copies are left to the
        // default strategy.
        var extraKeys = new List<ConstraintWrapper>();
        foreach (var copies in rows.GroupBy(r => r[primaryKeyColumn]))
        {
            var primaryKey = new ConstraintWrapper(table.PrimaryKey, new Dictionary<string, object> { [primaryKeyColumn] = copies.Key! });
            var liveCopies = await database.Handler.ExecuteScalarAsync<int>(database.Connection,
                $"SELECT COUNT(*) FROM {_tableName} WHERE {CommandGenerator.GetConstraintConditionStr(primaryKey)} AND {table.IsDeletedColumn!.Name} IS NULL",
                primaryKey.Values, token);
            if (copies.Count() >= liveCopies)
            {
                extraKeys.Add(primaryKey);
            }
        }

        if (extraKeys.Count > 0)
        {
            _logger.Debug(ValvaRiaMergerTranslations.RemovingRowsLog, _tableName, extraKeys.Count);
        }

        foreach (var primaryKey in extraKeys)
        {
            if (_configuration.IsDeleteAvailable)
            {
                await QueryHelper.CascadeDeleteRowChildrenAsync(table, database, _commandGenerator, primaryKey, token);
                await QueryHelper.DeleteRowsAsync(_commandGenerator, database, primaryKey, null, token);
            }
            else
            {
                await QueryHelper.CascadeSetRowAsDeletedChildrenAsync(table, database, _commandGenerator, primaryKey, token);
                var setDeletedCommand = _commandGenerator.GetSetRowsAsDeletedCommand(primaryKey);
                await database.Handler.ExecuteAsync(database.Connection, setDeletedCommand.Sql, setDeletedCommand.Parameters, token);
            }
        }
    }
}

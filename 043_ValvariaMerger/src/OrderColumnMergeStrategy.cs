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
/// Settles primary key duplicates of one table by a column of the rows instead of the merge order:
/// of the copies of a row, the one whose column value comes first in the given ordering is kept
/// (the newest copy among equal values), the other copies are removed.
/// </summary>
public class OrderColumnMergeStrategy : IMergeStrategy
{
    private readonly string _tableName;
    private readonly OrderColumn _orderColumn;

    private TemporaryDatabaseModel _temporaryDBModel = null!;
    private CommandGenerator _commandGenerator = null!;
    private Logger _logger = null!;

    public OrderColumnMergeStrategy(string tableName, OrderColumn orderColumn)
    {
        _tableName = tableName;
        _orderColumn = orderColumn;

        RelevantTables = [new RelevantTableModel(tableName, [orderColumn.ColumnName])];
    }

    public enum Ordering
    {
        Ascending,
        Descending
    }

    /// <summary>
    /// The column that decides which copy of a row is kept, and in which order its values rank.
    /// </summary>
    public class OrderColumn
    {
        public string ColumnName { get; set; } = null!;
        public Ordering Ordering { get; set; } = Ordering.Ascending;
    }

    public IReadOnlyList<RelevantTableModel> RelevantTables { get; }

    public double StrategyProgressContribution => 2.0;

    /// <summary>
    /// The copies are the primary key matches, which the duplicated-target copy builds itself; no
    /// further condition.
    /// </summary>
    public CommandWrapper? GetDuplicatesQueryCondition(TableModel table, IDictionary<string, object> row, DatabaseType databaseType) => null;

    public async Task RemoveDuplicatesAsync(ProjectWrapper temporaryProject, TemporaryDatabaseModel temporaryDBModel, MergerConfiguration configuration, CancellationToken token)
    {
        _temporaryDBModel = temporaryDBModel;
        _commandGenerator = new CommandGenerator(temporaryDBModel);
        _logger = Logger.Get<OrderColumnMergeStrategy>(configuration.LogContext);

        _logger.Info(ValvaRiaMergerTranslations.CustomMergeStrategyLog, nameof(OrderColumnMergeStrategy), _tableName);
        _logger.Debug(ValvaRiaMergerTranslations.CustomMergeStrategyDetailsLog, nameof(OrderColumnMergeStrategy), _tableName, $"{_orderColumn.ColumnName} {_orderColumn.Ordering}");

        var database = temporaryProject.UserDatabase;
        var table = database.Model[_tableName];
        if (table.PrimaryKey is null)
        {
            return;
        }

        // The groups are read completely before rows are removed.
        IReadOnlyList<IDictionary<string, object?>> groups;
        using (var reader = await database.Handler.ExecuteReaderAsync(database.Connection, _commandGenerator.GetDuplicatesCommand(table.PrimaryKey), token: token))
        {
            groups = await QueryHelper.ReadAllDataAsync(reader, token);
        }

        foreach (var group in groups)
        {
            var constraint = new ConstraintWrapper(table.PrimaryKey, group.Where(v => table.PrimaryKey.Columns.Any(c => c.Name == v.Key)).ToDictionary(v => v.Key, v => v.Value));
            _logger.Debug(ValvaRiaMergerTranslations.ResolvingPrimaryKeyLog, constraint.Values.ToLoggable());

            // The best value first; among equal values the newest copy, as the default strategy keeps.
            string direction = _orderColumn.Ordering == Ordering.Descending ? "DESC" : "ASC";
            string keepQuery = $"SELECT {_temporaryDBModel.OrderColumn} FROM {_tableName} WHERE {CommandGenerator.GetConstraintConditionStr(constraint)} " +
                               $"ORDER BY CASE WHEN {_orderColumn.ColumnName} IS NULL THEN 1 ELSE 0 END, {_orderColumn.ColumnName} {direction}, {_temporaryDBModel.OrderColumn} DESC";
            int keepOrderNumber = await database.Handler.ExecuteScalarAsync<int>(database.Connection, keepQuery, constraint.Values, token);
            int minOrderNumber = await QueryHelper.GetTargetOrderNumber(_commandGenerator, database, constraint, token, max: false);

            await QueryHelper.DeleteRowsAsync(_commandGenerator, database, constraint, keepOrderNumber, token);

            // A kept source copy of a row the target holds becomes an update of that row.
            if (minOrderNumber == 0 && keepOrderNumber != 0)
            {
                var updateModifiedCommand = _commandGenerator.GetUpdateIsModifiedCommand(constraint, ModificationType.Update);
                await database.Handler.ExecuteAsync(database.Connection, updateModifiedCommand.Sql, updateModifiedCommand.Parameters, token);
            }
        }
    }
}

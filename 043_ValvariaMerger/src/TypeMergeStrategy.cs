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
/// Keeps an object's type change: a deleted row whose key is in use by a live row of another type
/// (the object was deleted and created again as another type) takes no part in the merge. It is
/// removed with its children before the key-matching strategies run, so they do not merge the live
/// object with the deleted one of the old type.
/// </summary>
public class TypeMergeStrategy : IMergeStrategy
{
    private readonly string _tableName;
    private readonly string _keyColumnName;
    private readonly string _typeColumnName;

    private CommandGenerator _commandGenerator = null!;
    private Logger _logger = null!;

    public TypeMergeStrategy(string tableName, string keyColumnName, string typeColumnName)
    {
        _tableName = tableName;
        _keyColumnName = keyColumnName;
        _typeColumnName = typeColumnName;

        RelevantTables = [new RelevantTableModel(tableName, [keyColumnName, typeColumnName])];
    }

    public IReadOnlyList<RelevantTableModel> RelevantTables { get; }

    public double StrategyProgressContribution => 2.0;

    /// <summary>
    /// This strategy adds no duplicate condition for any table.
    /// </summary>
    public CommandWrapper? GetDuplicatesQueryCondition(TableModel table, IDictionary<string, object> row, DatabaseType databaseType) => null;

    public async Task RemoveDuplicatesAsync(ProjectWrapper temporaryProject, TemporaryDatabaseModel temporaryDBModel, MergerConfiguration configuration, CancellationToken token)
    {
        _commandGenerator = new CommandGenerator(temporaryDBModel);
        _logger = Logger.Get<TypeMergeStrategy>(configuration.LogContext);
        _logger.Info(ValvaRiaMergerTranslations.CustomMergeStrategyLog, nameof(TypeMergeStrategy), _tableName);
        _logger.Debug(ValvaRiaMergerTranslations.CustomMergeStrategyDetailsLog, nameof(TypeMergeStrategy), _tableName, $"{_keyColumnName}, {_typeColumnName}");

        var database = temporaryProject.UserDatabase;
        var table = database.Model[_tableName];
        var keyColumn = table[_keyColumnName];
        var typeColumn = table[_typeColumnName];
        var deletedColumn = table.IsDeletedColumn;
        if (deletedColumn is null)
        {
            return;
        }

        // Only the live key and type pairs whose key also occurs among the deleted rows can have
        // conflicting rows.
        string liveRowsQuery = $"SELECT DISTINCT {_keyColumnName}, {_typeColumnName} FROM {_tableName} WHERE {deletedColumn.Name} IS NULL " +
                               $"AND {CommandGenerator.TransformColumn(keyColumn)} IN (SELECT {CommandGenerator.TransformColumn(keyColumn)} FROM {_tableName} WHERE {deletedColumn.Name} IS NOT NULL)";
        var liveRows = (await database.Handler.QueryAsync<(string Key, string Type)>(database.Connection, liveRowsQuery, token: token)).ToList();

        var conflicting = new Dictionary<string, ConstraintWrapper>();
        foreach (var (key, type) in liveRows)
        {
            var command = _commandGenerator.GetTypeConflictingRows(table, keyColumn, typeColumn, new Dictionary<string, object>
            {
                [_keyColumnName] = key,
                [_typeColumnName] = type
            });
            using var reader = await database.Handler.ExecuteReaderAsync(database.Connection, command.Sql, command.Parameters, token: token);
            foreach (var row in await QueryHelper.ReadAllDataAsync(reader, token))
            {
                var primaryKey = new ConstraintWrapper(table.PrimaryKey!, row!);
                conflicting[string.Join("|", row.Values)] = primaryKey;
            }
        }

        if (conflicting.Count == 0)
        {
            return;
        }

        _logger.Debug(ValvaRiaMergerTranslations.RemovingRowsLog, _tableName, conflicting.Count);
        foreach (var primaryKey in conflicting.Values)
        {
            await QueryHelper.CascadeDeleteRowChildrenAsync(table, database, _commandGenerator, primaryKey, token);
            await QueryHelper.DeleteRowsAsync(_commandGenerator, database, primaryKey, null, token);
        }
    }
}

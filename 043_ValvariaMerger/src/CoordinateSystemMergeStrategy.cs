/*
 * Aligns the coordinate system of the PROJECT rows in the merged temporary user database.
 * RemoveDuplicatesAsync stores the temporary model, creates a CommandGenerator and a logger in the
 * fields, then runs the merge handler, so the helpers rely on it being called first. The handler
 * reads each row's PRJ_SystemCoordinate sorted by the model's order column; if the first row
 * already has a value nothing changes, otherwise every row gets the first non-empty value.
 */
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Project;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Helpers;
using Valvaria.Project.Model;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.Shared;

namespace Valvaria.Merger;

public class CoordinateSystemMergeStrategy : IMergeStrategy
{
    private TemporaryDatabaseModel _temporaryDBModel;
    private CommandGenerator _commandGenerator;
    private MergerConfiguration _configuration;
    
    private Logger _logger;
    public double StrategyProgressContribution => 1.0;
    public IReadOnlyList<RelevantTableModel> RelevantTables =>
        new[] { new RelevantTableModel("PROJECT", new[] { "PRJ_SystemCoordinate" }) };

    public CommandWrapper? GetDuplicatesQueryCondition(TableModel table, IDictionary<string, object> row, DatabaseType databaseType)
    {
        // Always returns null, so this strategy adds no duplicate condition for any table and does
        // all its work in RemoveDuplicatesAsync.
        return null;
    }

    public async Task RemoveDuplicatesAsync(ProjectWrapper temporaryProject, TemporaryDatabaseModel temporaryDBModel,
        MergerConfiguration configuration, CancellationToken token)
    {
        _temporaryDBModel = temporaryDBModel;
        _commandGenerator = new CommandGenerator(temporaryDBModel);
        _configuration = configuration;
        _logger = Logger.Get<CoordinateSystemMergeStrategy>(configuration.LogContext);
        
        _logger.Info(ValvaRiaMergerTranslations.CoordinateSystemMergeStrategyLog, nameof(CoordinateSystemMergeStrategy), "PROJECT");
        await HandleCoordinateSystemMergeAsync(temporaryProject.UserDatabase, token);
    }

    /// <summary>
    /// Merges coordinate systems. If the first project row in merge order has no coordinate system,
    /// all project rows are set to the first coordinate system found.
    /// </summary>
    private async Task HandleCoordinateSystemMergeAsync(DatabaseWrapper database, CancellationToken token)
    {
        var resultList = await GetTargetOrderedMergeCoordinateSystems(database, token);
        // No PROJECT rows at all: only a warning is logged and nothing is updated.
        if (resultList.Count() == 0)
        {
            _logger.Warn(ValvaRiaMergerTranslations.NoProjectDataFoundForMergeProjectsLog, nameof(CoordinateSystemMergeStrategy));
            return;
        }
        // The first row in merge order keeps its own value when it has one, e.g. ordered values
        // ["C", "", "A"] leave every row unchanged.
        if (!string.IsNullOrEmpty(resultList.FirstOrDefault()))
        {
            return;
        }
        // With ordered values ["", "A", "B"] the first entry is empty, so "A" is chosen and later
        // written to all three rows.
        var firstCoordinateSys = resultList!.FirstOrDefault(c => !string.IsNullOrEmpty(c));

        // When every row is null or empty there is no value to spread, so no update is run.
        if (!string.IsNullOrEmpty(firstCoordinateSys))
        {
            _logger.Debug(ValvaRiaMergerTranslations.CoordinateSystemMergeStrategyUpdatingCoordinateSystemLog,
                nameof(CoordinateSystemMergeStrategy), firstCoordinateSys);
            var updateCoordinateSysCmd = GetUpdateAllProjectRowCoordinateSystemCommand(firstCoordinateSys);
            await database.Handler.ExecuteAsync(database.Connection, updateCoordinateSysCmd.Sql, updateCoordinateSysCmd.Parameters, token: token);
        }
    }

    private async Task<List<string>> GetTargetOrderedMergeCoordinateSystems(DatabaseWrapper database, CancellationToken token)
    {
        var query = $"SELECT PRJ_SystemCoordinate, {_temporaryDBModel.OrderColumn} " +
                         "FROM PROJECT";
        
        // Rows are sorted in memory by the order column, ascending, which defines which row counts
        // as first.
        var result = (await database.Handler.QueryAsync<(string, int)>(
            database.Connection, query, token: token)).OrderBy(c => c.Item2);
        
        return result.Select(c => c.Item1).ToList();
    }

    private CommandWrapper GetUpdateAllProjectRowCoordinateSystemCommand(string coordinateSys)
    {
        // There is no WHERE clause, so every PROJECT row is updated, along with the
        // modified-column assignment the generator builds for an update.
        var sql = "UPDATE PROJECT " +
                  $"SET PRJ_SystemCoordinate = @PRJ_SystemCoordinate, " +
                  $"{_commandGenerator.SetModifiedColumn(ModificationType.Update)}";
        var parameters = new Dictionary<string, object>()
        {
            { "PRJ_SystemCoordinate", coordinateSys }
        };
        
        return new CommandWrapper(sql, parameters);
    }
}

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
/// An invoice bills a job position once: invoice positions of the same invoice that refer to the
/// same job position are one position. The newest copy is kept, references to the others are moved
/// to it and the others are removed. Positions without a job position (free positions) are never
/// merged.
/// </summary>
public class JobInvoicePositionMergeStrategy : IMergeStrategy
{
    private const string TableName = "JOBINVPOS";
    private const string InvoiceColumn = "POS_JobInvoice_FK";
    private const string JobPositionColumn = "POS_JobPos_REF";

    private CommandGenerator _commandGenerator = null!;
    private MergerConfiguration _configuration = null!;
    private Logger _logger = null!;

    public IReadOnlyList<RelevantTableModel> RelevantTables { get; } = [new RelevantTableModel(TableName, [InvoiceColumn, JobPositionColumn])];

    public double StrategyProgressContribution => 2.0;

    /// <summary>
    /// Rows of the same invoice and job position; a row without a job position matches none.
    /// </summary>
    public CommandWrapper? GetDuplicatesQueryCondition(TableModel table, IDictionary<string, object> row, DatabaseType databaseType)
    {
        if (!table.Name.Equals(TableName, StringComparison.InvariantCultureIgnoreCase))
        {
            return null;
        }

        return new CommandWrapper($"{InvoiceColumn}=@{InvoiceColumn} AND {JobPositionColumn}=@{JobPositionColumn}");
    }

    public async Task RemoveDuplicatesAsync(ProjectWrapper temporaryProject, TemporaryDatabaseModel temporaryDBModel, MergerConfiguration configuration, CancellationToken token)
    {
        _commandGenerator = new CommandGenerator(temporaryDBModel);
        _configuration = configuration;
        _logger = Logger.Get<JobInvoicePositionMergeStrategy>(configuration.LogContext);
        _logger.Info(ValvaRiaMergerTranslations.CustomMergeStrategyLog, nameof(JobInvoicePositionMergeStrategy), TableName);

        var database = temporaryProject.UserDatabase;
        var table = database.Model[TableName];
        var index = new IndexModel(table, "", [table[InvoiceColumn], table[JobPositionColumn]], false);

        // A free position is grouped by its own key, so it never forms a group with another
        // position (its copies in several projects are left to the default strategy).
        var expressions = new Dictionary<string, string> { [JobPositionColumn] = $"COALESCE({JobPositionColumn}, {table.PrimaryKey!.Columns.Single().Name})" };
        IReadOnlyList<IDictionary<string, object?>> groups;
        using (var reader = await database.Handler.ExecuteReaderAsync(database.Connection, _commandGenerator.GetDuplicatesCommand(index, expressions), token: token))
        {
            groups = await QueryHelper.ReadAllDataAsync(reader, token);
        }

        foreach (var group in groups)
        {
            var constraint = new ConstraintWrapper(index, new Dictionary<string, object>
            {
                [InvoiceColumn] = group[InvoiceColumn]!,
                [JobPositionColumn] = group[JobPositionColumn]!
            });
            int keepOrderNumber = await QueryHelper.GetTargetOrderNumber(_commandGenerator, database, constraint, token, max: true, prioritiseUndeletedRows: true);
            var master = await QueryHelper.GetMasterPrimaryKeyAsync(_commandGenerator, database, constraint, keepOrderNumber, token, prioritiseUndeletedRows: true);
            if (master is null)
            {
                continue;
            }

            _logger.Debug(ValvaRiaMergerTranslations.ResolvingDuplicatesDifferentialLog, TableName, constraint.Values.ToLoggable());

            // Copies of the kept position itself (same key) are left to the default strategy.
            var others = (await QueryHelper.GetAllPrimaryKeysAsync(_commandGenerator, database, constraint, token))
                .Where(p => !ConstraintWrapper.AreEqual(p, master))
                .GroupBy(p => string.Join("|", p.Values.Values))
                .Select(g => g.First())
                .ToList();

            foreach (var other in others)
            {
                foreach (var foreignKey in ReferencesProvider.GetReferencingForeignKeys(table, [temporaryProject.MetaDatabase, database]))
                {
                    var updateCommand = _commandGenerator.GetForeignKeyUpdateCommand(foreignKey.Model, master, other);
                    await foreignKey.Database.Handler.ExecuteAsync(foreignKey.Database.Connection, updateCommand.Sql, updateCommand.Parameters, token);
                }

                var removeCommand = _configuration.IsDeleteAvailable
                    ? _commandGenerator.GetDeleteRowsCommand(other)
                    : _commandGenerator.GetSetRowsAsDeletedCommand(other);
                await database.Handler.ExecuteAsync(database.Connection, removeCommand.Sql, removeCommand.Parameters, token);
            }
        }
    }
}

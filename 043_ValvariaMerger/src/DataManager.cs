/*
 * Copies a project's meta database and then its user database, table by table, into a target
 * project through an IBulkCopy, and can clear a project's databases. Tables are taken from the
 * target model in write order and cleared in the reverse of that order. When the target is
 * temporary, each copied row also gets the order column set to the given order number (or NULL)
 * and the modified column set to 0.
 */
using System.Data.Common;
using Valvaria.Merger.Logging;
using Valvaria.Merger.Shared;
using Valvaria.Project;
using Valvaria.Project.Database;
using Valvaria.Project.Helpers;
using Valvaria.Project.Model;

namespace Valvaria.Merger;

internal class DataManager(TemporaryDatabaseModel temporaryDBModel, RelevantTableModelWrapper relevantTables, LogContext logContext)
    : DataManagerBase
{
    private readonly RelevantTableModelWrapper _relevantTables = relevantTables;
    private readonly TemporaryDatabaseModel _temporaryDBModel = temporaryDBModel;
    private readonly LogContext _logContext = logContext;

    private readonly Logger _logger = Logger.Get<DataManager>(logContext);

    public override async Task CopyProjectAsync(
        IBulkCopy bulkCopy,
        IValvariaProject project,
        IValvariaProject targetProject,
        CancellationToken token,
        int? orderNumber = null,
        bool copyRelevantColumnsOnly = false)
    {
        // Each database copy opens its own pair of connections, so the meta and user copies share
        // no connection.
        await CopyDatabaseAsync(bulkCopy, project.MetaDatabase, targetProject.MetaDatabase, token, targetProject.IsTemporary, orderNumber, copyRelevantColumnsOnly);
        await CopyDatabaseAsync(bulkCopy, project.UserDatabase, targetProject.UserDatabase, token, targetProject.IsTemporary, orderNumber, copyRelevantColumnsOnly);
    }

    public async Task ClearDataAsync(IValvariaProject project, CancellationToken token)
    {
        await ClearDatabaseAsync(project.MetaDatabase, token);
        await ClearDatabaseAsync(project.UserDatabase, token);
    }

    private async Task CopyDatabaseAsync(
        IBulkCopy bulkCopy,
        IDatabaseHandler database,
        IDatabaseHandler targetDatabase,
        CancellationToken token,
        bool isTemporary,
        int? orderNumber,
        bool copyRelevantColumnsOnly)
    {
        using var connection = database.CreateConnection();
        using var targetConnection = targetDatabase.CreateConnection();

        await connection.OpenAsync(token);
        await targetConnection.OpenAsync(token);

        // The table list comes from the target model, so a source-only table is never copied, and
        // First below throws if the source model lacks a target table.
        var tableNames = DatabaseHelpers.GetTableNamesInWriteOrder(targetDatabase.Model).ToList();

        foreach (string tableName in tableNames)
        {
            // Empty source tables are logged and skipped, so the bulk copier is never called for
            // them.
            if ((await database.QueryAsync<int>(connection, "SELECT COUNT(*) FROM " + tableName, null, token)).Single() == 0)
            {
                _logger.Debug(ValvaRiaMergerTranslations.TableEmptyLog, tableName, database.Address.ShortName);
                continue;
            }

            var table = database.Model.Tables.First(t => t.Name == tableName);
            var targetTable = targetDatabase.Model.Tables.First(t => t.Name == tableName);

            // These two columns are never read from the source, and they are added back only for
            // temporary targets.
            string[] notCopiedColumns = [_temporaryDBModel.OrderColumn, _temporaryDBModel.ModifiedColum];

            // Source columns minus the two excluded ones, kept only if the target also has them:
            // for source A, B and the order column against target A, C, only A is copied.
            var columns = table.Columns
                .Select(c => c.Name)
                .Except(notCopiedColumns)
                .Intersect(targetTable.Columns.Select(c => c.Name));

            if (copyRelevantColumnsOnly)
            {
                // Narrows the list further to the relevant column names of this table.
                columns = columns.Intersect(_relevantTables[tableName].ColumnNames);
            }

            string selectQuery = string.Join(",", columns);
            if (isTemporary)
            {
                // For orderNumber 3 this appends ",3 as" plus the order column; for null it
                // appends NULL instead.
                selectQuery += $",{orderNumber?.ToString() ?? "NULL"} as {_temporaryDBModel.OrderColumn}";
                selectQuery += $",{0} as {_temporaryDBModel.ModifiedColum}";
                // The two columns are appended in the same order as the selected expressions, so
                // the names given to the bulk copier match the reader's fields.
                columns = columns.Concat(notCopiedColumns);
            }

            string query = "SELECT " + selectQuery + " FROM " + tableName;

            using (_logContext.ElapsedLogger(string.Format(ValvaRiaMergerTranslations.CopyingTableFromLog, tableName, database.Address.ShortName)))
            {
                using DbDataReader reader = await database.ExecuteReaderAsync(connection, query, null, token: token);
                // The source table model and the materialized column list describe the reader's
                // shape to the bulk copier.
                await bulkCopy.CopyAsync(table, [.. columns], reader, targetConnection, token);
            }
        }
    }

    private async Task ClearDatabaseAsync(IDatabaseHandler database, CancellationToken token)
    {
        using (_logContext.ElapsedLogger(string.Format(ValvaRiaMergerTranslations.ClearingDatabaseLog, database.Address.ShortName)))
        {
            using var connection = database.CreateConnection();

            await connection.OpenAsync(token);

            // Deletes in the reverse of the write order used for copying, so the table written
            // last is cleared first.
            foreach (string tableName in Enumerable.Reverse(DatabaseHelpers.GetTableNamesInWriteOrder(database.Model)).ToList())
            {
                await database.ExecuteAsync(connection, "DELETE FROM " + tableName, token);
            }
        }
    }
}

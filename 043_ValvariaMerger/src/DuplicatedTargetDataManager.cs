/*
 * Copies rows from a real target project into a temporary project, in both its meta and user
 * databases. CopyTargetProjectAsync runs three steps in a fixed order. First it copies singleton
 * tables whole. Then, for each row already in a temporary table with a positive order column, it
 * looks up matching target rows by primary key, unique index or custom strategy conditions, and
 * sends them to the bulk insert service in UNION batches. Last, it pulls in target rows whose
 * foreign keys point at copied rows. Every copied row is written with 0 in the order and modified
 * columns, which is how the later steps tell copied rows from rows that were already there.
 */
using System.Data.Common;
using System.Text;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.Seervices.Interfaces;
using Valvaria.Merger.Shared;
using Valvaria.Project;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Helpers;
using Valvaria.Project.Model;

namespace Valvaria.Merger;

internal class DuplicatedTargetDataManager
{
    /// <summary>
    /// Upper limit on per-row SELECT statements joined by UNION into one bulk insert call; a table
    /// with 1000 candidate rows gives calls of 400, 400 and 200.
    /// </summary>
    private const int maxSelectStatementsInBatchSql = 400;
    /// <summary>
    /// Per-table list of column names that are copied, used by PrepareSelectCommand.
    /// </summary>
    private readonly RelevantTableModelWrapper _relevantTables;
    /// <summary>
    /// Supplies the order column and modified column names used to mark rows in the temporary
    /// databases.
    /// </summary>
    private readonly TemporaryDatabaseModel _temporaryDBModel;
    private readonly MergerConfiguration _configuration;
    private readonly Logger _logger;
    private readonly IBulkInsertService _bulkInsertService;

    public DuplicatedTargetDataManager(
        TemporaryDatabaseModel temporaryDBModel, 
        RelevantTableModelWrapper relevantTables, 
        MergerConfiguration configuration,
        IBulkInsertService bulkInsertService)
    {
        _relevantTables = relevantTables;
        _temporaryDBModel = temporaryDBModel;
        _configuration = configuration;
        _bulkInsertService = bulkInsertService;
        _logger = Logger.Get<DuplicatedTargetDataManager>(configuration?.LogContext);
    }

    public async Task CopyTargetProjectAsync(IValvariaProject targetProject, IValvariaProject temporaryProject,
        CancellationToken token)
    {
        if (targetProject.IsTemporary)
            throw new ArgumentException("Target project could not be temporary", nameof(targetProject));

        if (!temporaryProject.IsTemporary)
            throw new ArgumentException("Data could not be copied to not temporary project", nameof(temporaryProject));

        // Both wrappers are disposed when the method returns, so every copy step must finish
        // inside this scope.
        using var targetProjectWrapper = await ProjectWrapper.CreateAsync(targetProject, token);
        using var temporaryProjectWrapper = await ProjectWrapper.CreateAsync(temporaryProject, token, targetProject);

        // The referencing step selects temporary rows with order column 0, so it must run after
        // these two steps have inserted such rows.
        await CopySingletonTablesAsync(targetProjectWrapper, temporaryProjectWrapper, token);
        await CopyTablesAsync(targetProjectWrapper, temporaryProjectWrapper, token);
        await CopyReferencingDataAsync(targetProjectWrapper, temporaryProjectWrapper, token);
    }
    /// <summary>
    /// Removes only the trailing separator left by PrepareBulkSingleSelectCommand: "A UNION\nB
    /// UNION\n" becomes "A UNION\nB\n". The match ignores case, and input with no " UNION" comes
    /// back unchanged.
    /// </summary>
    internal string RemoveLastUnionFromQuery(string sql)
    {
        int lastUnionIndex = sql.LastIndexOf(" UNION", StringComparison.OrdinalIgnoreCase);
        if (lastUnionIndex >= 0)
        {
            return sql.Remove(lastUnionIndex, " UNION".Length);
        }
        return sql;
    }
    /// <summary>
    /// Meta database first, then user database, each copied from the target wrapper into the
    /// temporary wrapper of the same kind.
    /// </summary>
    private async Task CopySingletonTablesAsync(ProjectWrapper targetProject, ProjectWrapper temporaryProject,
        CancellationToken token)
    {
        await CopySingletonTablesAsync(targetProject.MetaDatabase, temporaryProject.MetaDatabase, token);
        await CopySingletonTablesAsync(targetProject.UserDatabase, temporaryProject.UserDatabase, token);
    }

    private async Task CopySingletonTablesAsync(DatabaseWrapper targetDatabase, DatabaseWrapper temporaryDatabase,
        CancellationToken token)
    {
        // Singleton tables get no conditions, so every row the select returns is offered to
        // CopyDataAsync, which skips rows whose primary key is already present with order column
        // 0.
        var singletonTables = ReferencesProvider.GetSingletonTables(targetDatabase.Model);

        foreach (var table in singletonTables)
        {
            PrepareSelectCommand(table, out List<string> columns, out string selectCommand);
            await CopyDataAsync(table, targetDatabase, temporaryDatabase, token, columns, selectCommand);
        }
    }

    private async Task CopyTablesAsync(ProjectWrapper targetProject, ProjectWrapper temporaryProject,
        CancellationToken token)
    {
        await CopyTablesBulkAsync(targetProject.MetaDatabase, temporaryProject.MetaDatabase, token);
        await CopyTablesBulkAsync(targetProject.UserDatabase, temporaryProject.UserDatabase, token);
    }

    /// <summary>
    /// For each row already in a temporary table, builds a SELECT that finds the matching target
    /// rows and passes the batches to the bulk insert service, with the target database as source
    /// and the temporary database as destination.
    /// </summary>
    private async Task CopyTablesBulkAsync(DatabaseWrapper targetDatabase, DatabaseWrapper temporaryDatabase, CancellationToken token)
    {
        // Singleton tables are left out because CopySingletonTablesAsync has already copied them;
        // the rest are handled in name order.
        var tablesToCopy = targetDatabase.Model.Tables.Except(ReferencesProvider.GetSingletonTables(targetDatabase.Model))
                               .ToList().OrderBy(s => s.Name);
        var targetDatabaseType = targetDatabase.Handler.Address.Type;

        foreach (var table in tablesToCopy)
        {
            int counter = 0;
            StringBuilder bulkSelectSql = new StringBuilder();

            // Runs against the temporary database; rows copied from the target carry order column
            // 0, so only rows with a positive value drive the search.
            var unknownConditions = $"SELECT * FROM {table.Name} WHERE {_temporaryDBModel.OrderColumn} > 0";
            
            // Lazy sequence with no row parameters, re-enumerated for every row read below.
            var primaryKeysConditions = ReferencesProvider.GetUniqueIndexes(table, false)
                .Select(i => new CommandWrapper(string.Join(" AND ", i.Columns.Select(CommandGenerator.GetColumnCompare))));

            var primaryKeyCompareColumns = table.PrimaryKey.Columns.Select(CommandGenerator.GetColumnCompare);

            PrepareSelectCommand(table, out List<string> columns, out string selectCommand);
            
            using (DbDataReader reader = await temporaryDatabase.Handler
                       .ExecuteReaderAsync(temporaryDatabase.Connection, unknownConditions,null, _configuration.Options.CommandTimeout, token))
            {
                var readerColumns = reader.GetAllColumns();
                while (await reader.ReadAsync(token))
                {
                    var row = reader.ToDictionary(readerColumns);

                    // Conditions are joined with OR in PrepareBulkSingleSelectCommand: custom
                    // strategy conditions (null results dropped), then unique index conditions,
                    // then the primary key compare bound to this row's values, so the list is
                    // never empty.
                    var newData = _configuration.Options.CustomMergeStrategies
                        .Select(s => s.GetDuplicatesQueryCondition(table, row, targetDatabaseType)).Where(c => c != null)
                        .Concat(primaryKeysConditions)
                        .Concat(new[] { new CommandWrapper(string.Join(" AND ", primaryKeyCompareColumns), row) }).ToList();
                    
                    bulkSelectSql.Append(PrepareBulkSingleSelectCommand(selectCommand, newData).ToString());
                    counter++;

                    // Flushes a full batch and starts a new builder, so the remainder check after
                    // the loop sees only rows not yet sent.
                    if (counter >= maxSelectStatementsInBatchSql)
                    {
                        var bulkSelectSqlStr = RemoveLastUnionFromQuery(bulkSelectSql.ToString());

                        await CopyDataBulkAsync(table, targetDatabase, temporaryDatabase, token, columns, bulkSelectSqlStr);

                        counter = 0;
                        bulkSelectSql = new StringBuilder();
                    }
                }
                // Sends the last partial batch; an empty builder means no rows were read or the
                // last batch was exactly full.
                if (counter < maxSelectStatementsInBatchSql && string.IsNullOrEmpty(bulkSelectSql.ToString()) == false)
                {
                    var bulkSelectSqlStr = RemoveLastUnionFromQuery(bulkSelectSql.ToString());
                    await CopyDataBulkAsync(table, targetDatabase, temporaryDatabase, token, columns, bulkSelectSqlStr);
                    counter = 0;
                    bulkSelectSql = new StringBuilder();
                }
            }
        }
    }

    /// <summary>
    /// Runs the same pass twice: rows inserted by the first pass also carry order column 0, so the
    /// second pass can also copy target rows that reference them.
    /// </summary>
    private async Task CopyReferencingDataAsync(ProjectWrapper targetProject, ProjectWrapper temporaryProject, CancellationToken token)
    {
        DatabaseWrapper[] sourceDatabases = [targetProject.MetaDatabase, targetProject.UserDatabase];
        DatabaseWrapper[] targetDatabases = [temporaryProject.MetaDatabase, temporaryProject.UserDatabase];
        await CopyReferencingDataAsync(sourceDatabases, targetDatabases, token);
        await CopyReferencingDataAsync(sourceDatabases, targetDatabases, token);
    }

    private async Task CopyReferencingDataAsync(IReadOnlyList<DatabaseWrapper> sourceDatabases,
        IReadOnlyList<DatabaseWrapper> targetDatabases, CancellationToken token)
    {
        foreach (var database in sourceDatabases)
        {
            // Pairs each source database with the temporary database whose model has the same
            // name; Single throws if none or several match.
            var targetDatabase = targetDatabases.Single(d => d.Model.Name.Equals(database.Model.Name));
            // Write order keeps principal tables ahead of the tables that depend on them;
            // singleton tables are skipped.
            IEnumerable<TableModel> tablesToCopy = database.Model.GetTableNamesInWriteOrder()
                .Except(ReferencesProvider.GetSingletonTables(database.Model).Select(t => t.Name))
                .Select(n => database.Model[n]);

            foreach (var table in tablesToCopy)
            {
                var referencingKeys = ReferencesProvider.GetReferencingForeignKeys(table, sourceDatabases);

                if (referencingKeys.Any() == false) continue;

                // Reads the keys of rows copied from the target; Single() requires the primary key
                // to have exactly one column.
                var originalKeysCommand =
                    $"SELECT {table.PrimaryKey.Columns.Single().Name} FROM {table.Name} WHERE {_temporaryDBModel.OrderColumn}=0";

                using (var reader =
                       await targetDatabase.Handler.ExecuteReaderAsync(targetDatabase.Connection, originalKeysCommand, token: token))
                {
                    var readerColumns = reader.GetAllColumns();
                    while (await reader.ReadAsync(token))
                    {
                        var primaryKey = reader.ToDictionary(readerColumns);
                        foreach (var referencingKey in referencingKeys)
                        {
                            PrepareSelectCommand(referencingKey.Model.Table, out List<string> columns,
                                out string selectCommand);

                            var source = referencingKey.Database;
                            var targetDB = targetDatabases.Single(d => d.Model.Name.Equals(source.Model.Name));

                            // Binds the foreign key column to the copied key, e.g. a principal row
                            // with Id 7 selects referencing rows where the foreign key column
                            // equals 7, from the database that holds the foreign key.
                            var conditions = new[]
                            {
                                new CommandWrapper(referencingKey.Model.Column.Name + "=@" + primaryKey.Keys.Single(),
                                    primaryKey)
                            };

                            await CopyDataAsync(referencingKey.Model.Table, source, targetDB, token, columns, selectCommand,
                                conditions);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turns one row's conditions into a literal SQL statement ending in " UNION" plus a newline;
    /// with no conditions it returns an empty builder.
    /// </summary>
    private StringBuilder PrepareBulkSingleSelectCommand(string selectCommand,
        IReadOnlyList<CommandWrapper>? conditions = null)
    {
        var dict = new Dictionary<string, object>();
        var builder = new StringBuilder();

        if (conditions != null && conditions.Count > 0)
        {
            selectCommand += " WHERE " +
                             string.Join(" OR ", conditions.Select(c => $"({c.Sql})"));

            // Parameters from all conditions are merged by name; on a duplicate name the later
            // value wins.
            foreach (var kvp in conditions.Where(c => c.Parameters != null).SelectMany(c => c.Parameters)) 
            {
                dict[kvp.Key] = kvp.Value; 
            }
            // Longer names are replaced first so that replacing @Id cannot corrupt @IdParent into
            // a literal followed by "Parent".
            foreach (var kvp in dict.OrderByDescending(k => k.Key.Length))
            {
                string paramName = "@" + kvp.Key;
                // Each value becomes a quoted literal with single quotes doubled, so O'Brien is
                // written as 'O''Brien'.
                string paramValue = $"'{kvp.Value?.ToString()?.Replace("'", "''")}'";
                selectCommand = selectCommand.Replace(paramName, paramValue);
            }

            builder.Append(selectCommand); 
            builder.AppendLine(" UNION");
        }
        return builder;
    }

    /// <summary>
    /// Hands the whole UNION query to the bulk insert service, which reads from source and writes
    /// into target.
    /// </summary>
    private async Task CopyDataBulkAsync(TableModel table,
                                     DatabaseWrapper source, DatabaseWrapper target, CancellationToken token,
                                     List<string> columns, string selectCommand)
    {
        _logger.Debug(ValvaRiaMergerTranslations.DuplicatedTargetCopyingTableFromyLog, table.Name, source.Handler?.Address?.ShortName);
        await _bulkInsertService.BulkInsertAsync(table, source, target, _temporaryDBModel, columns, selectCommand, token, _configuration.Options.CommandTimeout);
    }
    /// <summary>
    /// Copies row by row: it runs the select, optionally with OR-joined parameterized conditions,
    /// on source and inserts each result into target unless that primary key is already present
    /// with order column 0.
    /// </summary>
    private async Task CopyDataAsync(TableModel table,
        DatabaseWrapper source, DatabaseWrapper target, CancellationToken token,
        List<string> columns, string selectCommand, IReadOnlyList<CommandWrapper>? conditions = null)
    {
        var dict = new Dictionary<string, object>();

        if (conditions != null)
        {
            selectCommand += " WHERE " +
                             string.Join(" OR ", conditions.Select(c => $"({c.Sql})"));

            foreach (var kvp in conditions.Where(c => c.Parameters != null).SelectMany(c => c.Parameters))
            {
                dict[kvp.Key] = kvp.Value;
            }
        }

        _logger.Debug(ValvaRiaMergerTranslations.DuplicatedTargetCopyingTableFromyLog, table.Name, source.Handler.Address.ShortName);

        using (DbDataReader reader = await source.Handler.ExecuteReaderAsync(source.Connection, selectCommand, dict, token: token))
        {
            var readerColumns = reader.GetAllColumns();

            var insertCommand = $"INSERT INTO {table.Name} ({string.Join(", ", columns)}) VALUES ({string.Join(", ", columns.Select(c => "@" + c))})";

            // One "name=@name" term per primary key column joined with AND, bound from the read
            // row's values.
            var primaryKeyCompareCommand = string.Join(" AND ", table.PrimaryKey.Columns.Select(c => c.Name + "=@" + c.Name));

            string rowExistsQuery = $"SELECT COUNT(*) FROM {table.Name} WHERE {_temporaryDBModel.OrderColumn}=0 AND {primaryKeyCompareCommand}";

            while (await reader.ReadAsync(token))
            {
                var row = reader.ToDictionary(readerColumns);

                // The whole row dictionary is passed as parameters, which supplies the primary key
                // values for the count query.
                var count = (await target.Handler.QueryAsync<int>(target.Connection, rowExistsQuery, row, token)).Single();

                if (count > 0)
                    continue;

                await target.Handler.ExecuteAsync(target.Connection, insertCommand, row, token);
            }
        }
    }

    /// <summary>
    /// Builds the select and the matching insert column list. With relevant columns Id and Name,
    /// order column O and modified column M, it yields "SELECT Id,Name,0 as O,0 as M FROM T" and
    /// columns [Id, Name, O, M].
    /// </summary>
    private void PrepareSelectCommand(TableModel table, out List<string> columns, out string selectCommand)
    {
        columns = _relevantTables[table.Name].ColumnNames.ToList();
        var selectColumns = string.Join(",", columns);
        // Both marker columns are written as literal 0; the interpolated {0} here is the number
        // zero, not a format placeholder.
        selectColumns += $",0 as {_temporaryDBModel.OrderColumn}";
        selectColumns += $",{0} as {_temporaryDBModel.ModifiedColum}";

        columns = columns.Concat(new[] { _temporaryDBModel.OrderColumn, _temporaryDBModel.ModifiedColum }).ToList();

        selectCommand = "SELECT " + selectColumns + " FROM " + table.Name;
    }
}

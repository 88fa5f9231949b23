/*
 * Copies a selected subset of a source project into a temporary project in two passes. The first
 * pass handles the two inspection tables in the user database. For each one, the selective
 * provider picks inspection and asset ids from the merge conditions. Those rows and their parent
 * rows are copied row by row, and then foreign keys are followed breadth-first to copy dependent
 * rows. Every table handled in that pass is recorded in the shared context's name set. The second
 * pass bulk-copies every other non-empty table of the meta and user databases in full. Each copied
 * row gets an order-number column and a modified column set to 0.
 */
using System.Data;
using System.Data.Common;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectData;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.ProjectMerge.MergeCondition;
using Valvaria.Merger.Shared;
using Valvaria.Project;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Helpers;
using Valvaria.Project.Model;

namespace Valvaria.Merger.ProjectData
{
    /// <summary>
    /// The constructor is private, so instances come only from Create.
    /// </summary>
    internal class SelectiveDataManager : DataManagerBase
    {
        /// <summary>
        /// Merge conditions nested under two string keys. They are never read here and are passed
        /// unchanged to the selective provider, which turns them into ids.
        /// </summary>
        private readonly IDictionary<string, IDictionary<string, MergerQueryBuilder>> _selectiveDataManagerTableMergeConditions;
        private readonly RelevantTableModelWrapper _relevantTables;
        private readonly TemporaryDatabaseModel _temporaryDBModel;
        /// <summary>
        /// Declared as the interface, while the constructor takes the concrete SelectiveProvider.
        /// </summary>
        private ISelectiveProvider _selectiveHandler;
        private readonly LogContext _logContext;
        private readonly Logger _logger;

        private SelectiveDataManager(IDictionary<string, IDictionary<string, MergerQueryBuilder>> selectiveDataManagerTableMergeConditions, TemporaryDatabaseModel temporaryDBModel, RelevantTableModelWrapper relevantTables, SelectiveProvider selectiveHandler, LogContext logContext)
        {
            _selectiveDataManagerTableMergeConditions = selectiveDataManagerTableMergeConditions;
            _relevantTables = relevantTables;
            _temporaryDBModel = temporaryDBModel;
            _logContext = logContext;
            _logger = Logger.Get<SelectiveDataManager>(_logContext);
            _selectiveHandler = selectiveHandler;
        }

        /// <summary>
        /// Returns null instead of a manager when there are no merge conditions, so callers must
        /// handle a null result. A new SelectiveProvider is always supplied here.
        /// </summary>
        public static SelectiveDataManager? Create(IDictionary<string, IDictionary<string, MergerQueryBuilder>> selectiveDataManagerTableMergeConditions, TemporaryDatabaseModel temporaryDBModel, RelevantTableModelWrapper relevantTables, LogContext logContext)
        {
            if (selectiveDataManagerTableMergeConditions == null || selectiveDataManagerTableMergeConditions.Count <= 0)
            {
                return null;
            }

            return new SelectiveDataManager(selectiveDataManagerTableMergeConditions, temporaryDBModel, relevantTables, new SelectiveProvider(), logContext);
        }

        /// <summary>
        /// The order of the two passes matters. The inspection pass fills the context's name set,
        /// which the bulk pass then excludes. Running the bulk pass first would copy those tables
        /// whole and then insert their selected rows again.
        /// </summary>
        public override async Task CopyProjectAsync(IBulkCopy bulkCopy, IValvariaProject sourceProject, IValvariaProject temporaryProject, CancellationToken token, int? orderNumber = null, bool copyRelevantColumnsOnly = false)
        {
            if (sourceProject.IsTemporary)
            {
                throw new ArgumentException("Source project cannot be temporary", nameof(sourceProject));
            }

            if (!temporaryProject.IsTemporary)
            {
                throw new ArgumentException("Data could not be copied to not temporary project", nameof(temporaryProject));
            }

            using (var sourceProjectWrapper = await ProjectWrapper.CreateAsync(sourceProject, token))
            using (var temporaryProjectWrapper = await ProjectWrapper.CreateAsync(temporaryProject, token, temporaryProject))
            {
                // One context serves the whole run. Its foreign keys are flattened from every
                // table of the source user database, so every relation lookup later scans this
                // single list.
                var managerContext = CreateContext(sourceProjectWrapper, orderNumber, copyRelevantColumnsOnly);
                await CopyInspectionTablesAsync(sourceProjectWrapper.UserDatabase, temporaryProjectWrapper.UserDatabase, managerContext, token);
                await CopyTablesAsync(bulkCopy, sourceProjectWrapper, temporaryProjectWrapper, managerContext, token);
            }
        }

        private SelectiveDataManagerContext CreateContext(ProjectWrapper sourceProjectWrapper, int? orderNumber, bool copyRelevantColumnsOnly)
        {
            return new SelectiveDataManagerContext
            {
                OrderNumber = orderNumber,
                CopyRelevantColumnsOnly = copyRelevantColumnsOnly,
                DatabaseName = sourceProjectWrapper.UserDatabase.Handler.Address.ShortName,
                DatabaseType = sourceProjectWrapper.UserDatabase.Handler.Address.Type,
                ForeignKeys = sourceProjectWrapper.UserDatabase.Model.Tables.Select(t => t.ForeignKeys).SelectMany(f => f).ToList()
            };
        }

        private async Task CopyInspectionTablesAsync(DatabaseWrapper database, DatabaseWrapper temporaryDatabase, SelectiveDataManagerContext managerContext, CancellationToken token)
        {
            // Either lookup yields null when the table is absent, and the overload below then
            // throws ArgumentNullException. SECINSP is processed before NODINSP, and both share
            // the same context.
            var secInsp = database.Model.Tables.FirstOrDefault(t => t.Name == "SECINSP");
            var nodInsp = database.Model.Tables.FirstOrDefault(t => t.Name == "NODINSP");

            await CopyInspectionTablesAsync(secInsp, database, temporaryDatabase, managerContext, token);
            await CopyInspectionTablesAsync(nodInsp, database, temporaryDatabase, managerContext, token);
        }

        private async Task CopyInspectionTablesAsync(TableModel? inspectionTable, DatabaseWrapper database, DatabaseWrapper temporaryDatabase, SelectiveDataManagerContext managerContext, CancellationToken token)
        {
            ArgumentNullException.ThrowIfNull(inspectionTable);
            if (inspectionTable.Name != "SECINSP" && inspectionTable.Name != "NODINSP")
            {
                throw new ArgumentException("inspectionTable");
            }

            // Inspection ids select rows of the inspection table, and asset ids select rows of its
            // parent table.
            var (inspectionIds, assetIds) = await _selectiveHandler.GetInspectionAndAssetSelectedIdsAsync(_selectiveDataManagerTableMergeConditions, inspectionTable, database, token);
            // When nothing is selected, no rows are copied. The whole fixed family of related
            // tables is still marked as handled, so the bulk pass skips them and the temporary
            // project receives none of their rows.
            if (inspectionIds == null || !inspectionIds.Any())
            {
                FillCopiedInspectionRelatedTables(inspectionTable, managerContext);
                return;
            }

            // The parent is the principal table of the first foreign key that points to SECTION or
            // NODE.
            var parentTable = GetInspectionParenTable(inspectionTable);
            // The inspection table is filtered by inspection ids, and the parent table by asset
            // ids.
            await CopyTableAsync(database, temporaryDatabase, inspectionTable, managerContext, inspectionIds, token);
            await CopyTableAsync(database, temporaryDatabase, parentTable, managerContext, assetIds, token);
            // Recorded so that both the relation walk and the bulk pass skip these two tables.
            managerContext.InpsectionRelatedCopiedTables.Add(inspectionTable.Name);
            managerContext.InpsectionRelatedCopiedTables.Add(parentTable.Name);

            var relations = GetRelatedTablesToCopy(managerContext, inspectionTable, parentTable, inspectionIds, assetIds);
            await CopyRelatedTablesAsync(relations, database, temporaryDatabase, managerContext, token);
        }

        /// <summary>
        /// Each foreign key that references the inspection table becomes a relation carrying the
        /// inspection ids. Each key that references the parent carries the asset ids instead.
        /// Inspection tables never appear as dependents, because GetForeignKeysToProcess filters
        /// them out.
        /// </summary>
        private IEnumerable<RelatedTableModel> GetRelatedTablesToCopy(SelectiveDataManagerContext managerContext, TableModel inspectionTable, TableModel parentTable, IEnumerable<Guid> inspectionIds, IEnumerable<Guid> assetIds)
        {
            var inspectionTableRelations = GetForeignKeysToProcess(managerContext, inspectionTable).Select(f => new RelatedTableModel(f.Table, f.Column.Name, inspectionIds)).ToList();
            var parentTableRelations = GetForeignKeysToProcess(managerContext, parentTable).Select(f => new RelatedTableModel(f.Table, f.Column.Name, assetIds)).ToList();
            return inspectionTableRelations.Concat(parentTableRelations);
        }

        private async Task CopyRelatedTablesAsync(IEnumerable<RelatedTableModel> relations, DatabaseWrapper database, DatabaseWrapper temporaryDatabase, SelectiveDataManagerContext managerContext, CancellationToken token)
        {
            // Breadth-first walk over dependent tables, starting from the relations found for the
            // inspection and parent tables.
            var relationQueue = new Queue<RelatedTableModel>(relations);
            // Seeded with every name already handled, so the walk never copies the inspection or
            // parent table again. It also copies each table at most once, even when several keys
            // reach it. The first relation dequeued for a table wins, and later ones with other
            // ids are dropped.
            var visitedTables = new HashSet<string>(managerContext.InpsectionRelatedCopiedTables);
            while (relationQueue.Count > 0)
            {
                var currentRelation = relationQueue.Dequeue();
                // HashSet.Add returns false for a name already present, which is how repeats are
                // skipped.
                if (!visitedTables.Add(currentRelation.Table.Name))
                {
                    continue;
                }

                var tableIds = await _selectiveHandler.GetRelatedTableSelectedIdsAsync(_selectiveDataManagerTableMergeConditions, currentRelation, database, token);
                // If no ids come back, no rows are copied, but the table's dependents are still
                // enqueued with that same result. The table is still marked as handled, so the
                // bulk pass skips it too.
                if (tableIds?.Any() == true)
                {
                    await CopyTableAsync(database, temporaryDatabase, currentRelation.Table, managerContext, tableIds, token);
                }

                // Each dependent table is filtered by the ids selected for the current table. A
                // chain such as SECTION to a child to a grandchild narrows level by level.
                GetForeignKeysToProcess(managerContext, currentRelation.Table).ToList().ForEach(f => relationQueue.Enqueue(new RelatedTableModel(f.Table, f.Column.Name, tableIds)));

                // Added to the context only after processing, so the bulk pass excludes it.
                managerContext.InpsectionRelatedCopiedTables.Add(currentRelation.Table.Name);
            }
        }

        private TableModel GetInspectionParenTable(TableModel inspectionTable)
        {
            if (inspectionTable.Name != "SECINSP" && inspectionTable.Name != "NODINSP")
            {
                throw new ArgumentException("inspectionTable");
            }

            // Returns null when the table has no foreign key to SECTION or NODE.
            var parentTableForeignKey = inspectionTable.ForeignKeys.FirstOrDefault(f => f.PrincipalTable.Name == "SECTION" || f.PrincipalTable.Name == "NODE");
            return parentTableForeignKey?.PrincipalTable;
        }

        private IEnumerable<ForeignKeyModel> GetForeignKeysToProcess(SelectiveDataManagerContext managerContext, TableModel table)
        {
            // Returns keys whose principal is the given table, which are the tables that reference
            // it. Inspection tables are excluded as dependents.
            return managerContext.ForeignKeys.Where(f => f.PrincipalTable.Name == table.Name && f.Table.Name != "SECINSP" && f.Table.Name != "NODINSP");
        }

        private async Task CopyTablesAsync(IBulkCopy bulkCopy, ProjectWrapper sourceProject, ProjectWrapper temporaryProject, SelectiveDataManagerContext managerContext, CancellationToken token)
        {
            // Meta database first, then user database. The same name set is subtracted from both.
            await CopyTablesAsync(bulkCopy, sourceProject.MetaDatabase, temporaryProject.MetaDatabase, managerContext, token);
            await CopyTablesAsync(bulkCopy, sourceProject.UserDatabase, temporaryProject.UserDatabase, managerContext, token);
        }

        private async Task CopyTablesAsync(IBulkCopy bulkCopy, DatabaseWrapper database, DatabaseWrapper temporaryDatabase, SelectiveDataManagerContext managerContext, CancellationToken token)
        {
            // Order comes from the temporary model's write order, so referenced tables are written
            // before the tables that reference them.
            var tableNamesToProcess = DatabaseHelpers.GetTableNamesInWriteOrder(temporaryDatabase.Model);

            if (managerContext?.InpsectionRelatedCopiedTables != null)
            {
                // Removes every table name already handled by the inspection pass.
                tableNamesToProcess = tableNamesToProcess.Except(managerContext.InpsectionRelatedCopiedTables);
            }

            foreach (var tableName in tableNamesToProcess)
            {
                // A COUNT query runs per table, and empty tables are logged and skipped without
                // building a select.
                if ((await database.Handler.QueryAsync<int>(database.Connection, $"SELECT COUNT(*) FROM {tableName}", null, token)).Single() == 0)
                {
                    _logger.Debug(ValvaRiaMergerTranslations.TableEmptyLog, tableName, database.Handler.Address.ShortName);
                    continue;
                }

                // First throws if the source model lacks a name that the temporary model lists.
                var table = database.Model.Tables.First(t => t.Name == tableName);
                var temporaryTable = temporaryDatabase.Model.Tables.First(t => t.Name == tableName);

                // The two lists line up by position. With OrderNumber 3 and columns A and B, the
                // select list is "A, B, 3 as <order column>, 0 as <modified column>". The insert
                // names are A, B, <order column>, <modified column>.
                var (readerColumns, writerColumns) = GetColumnData(table, managerContext);
                var selectSql = new MergerQueryBuilder()
                       .Select([.. writerColumns])
                       .From(table.Name)?
                       .Build(managerContext.DatabaseType);

                if (selectSql != null && readerColumns != null)
                {
                    using (_logContext.ElapsedLogger(string.Format(ValvaRiaMergerTranslations.CopyingTableFromLog, tableName, database.Handler.Address.ShortName)))
                    {
                        using (DbDataReader reader = await database.Handler.ExecuteReaderAsync(database.Connection, selectSql.Sql, selectSql.Parameters, token: token))
                        {
                            // The bulk copy receives the insert column names, while the reader
                            // yields the aliased select list in the same order.
                            await bulkCopy.CopyAsync(table, readerColumns.ToList(), reader, temporaryDatabase.Connection, token);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns plain names for inserting and select expressions for reading. The temporary
        /// columns appear as literal expressions aliased to their column names.
        /// </summary>
        private (IEnumerable<string>? ColumnsToRead, IEnumerable<string>? ColumnsToWrite) GetColumnData(TableModel table, SelectiveDataManagerContext managerContext)
        {
            // get columns to read from original database
            var columnsToRead = GetRelevantColumnNames(table, managerContext);

            // add the temporary columns, filled manually
            var (temporaryColumnNames, temporaryColumnValues) = GetTemporaryColumns(managerContext);

            var columnNamesToInsert = columnsToRead.Concat(temporaryColumnNames).ToList();
            var columnsToWrite = columnsToRead.Concat(temporaryColumnValues).ToList();

            return (columnNamesToInsert, columnsToWrite);
        }

        private List<string> GetRelevantColumnNames(TableModel table, SelectiveDataManagerContext managerContext)
        {
            var names = table.Columns.Select(c => c.Name).ToList();
            if (managerContext?.CopyRelevantColumnsOnly == true)
            {
                // Keeps only columns also listed for this table in the relevant-table wrapper. The
                // wrapper is indexed by table name.
                names = names.Intersect(_relevantTables[table.Name].ColumnNames).ToList();
            }

            return names;
        }

        private (List<string>, List<string>) GetTemporaryColumns(SelectiveDataManagerContext managerContext)
        {
            // Two fixed extra columns are added to every copied row. The order column gets the
            // run's order number, and the modified column gets 0.
            var columns = new (string ColumnName, object SelectValue)[] {
                (_temporaryDBModel.OrderColumn, managerContext?.OrderNumber),
                (_temporaryDBModel.ModifiedColum, 0)
            };

            var temporaryColumnNames = columns.Select(c => c.ColumnName).ToList();
            // A null order number is written as NULL, which gives the expression "NULL as
            // <column>".
            var temporaryColumnValues = columns.Select(c => $"{c.SelectValue ?? "NULL"} as {c.ColumnName}").ToList();

            return (temporaryColumnNames, temporaryColumnValues);
        }

        /// <summary>
        /// Copies selected rows one at a time. Only the select expressions are needed, because each
        /// insert takes its column names from the reader. The aliases therefore make the temporary
        /// columns appear under their own names.
        /// </summary>
        private async Task CopyTableAsync(DatabaseWrapper database, DatabaseWrapper temporaryDatabase, TableModel tableModel, SelectiveDataManagerContext managerContext, IEnumerable<Guid>? ids, CancellationToken token)
        {
            var (_, columnExpressions) = GetColumnData(tableModel, managerContext);
            var copyCommand = GetCopyRowDataCommand(tableModel, columnExpressions, ids, managerContext.DatabaseType);
            using (DbDataReader reader = await database.Handler.ExecuteReaderAsync(database.Connection, copyCommand.Sql, copyCommand.Parameters, token: token))
            {
                var readerColumns = DatabaseHelpers.GetAllColumns(reader);

                while (await reader.ReadAsync(token))
                {
                    // Checks cancellation between rows, as well as inside ReadAsync.
                    token.ThrowIfCancellationRequested();

                    // Each row becomes a name-to-value dictionary that serves both as the insert
                    // column list and as its parameters.
                    var rowData = DatabaseHelpers.ToDictionary(reader, readerColumns);

                    var insertCommand = CreateInsertRowCommand(tableModel.Name, rowData);
                    if (insertCommand != null)
                    {
                        await temporaryDatabase.Handler.ExecuteAsync(temporaryDatabase.Connection, insertCommand.Sql, insertCommand.Parameters, token);
                    }
                }
            }
        }

        /// <summary>
        /// Filters on the first primary-key column only. Null or empty ids throw, which is why
        /// callers check the ids before calling.
        /// </summary>
        private CommandWrapper GetCopyRowDataCommand(TableModel tableModel, IEnumerable<string> columnExpressions, IEnumerable<Guid>? ids, DatabaseType databaseType)
        {
            if (ids == null || !ids.Any())
            {
                throw new ArgumentException("IDs cannot be null or empty", nameof(ids));
            }

            string idColumm = tableModel.PrimaryKey.Columns.First().Name;
            var builder = new MergerQueryBuilder()
                .Select([.. columnExpressions])
                .From(tableModel.Name);

            // Example: for a key column ID and two ids g1 and g2, this yields "ID IN ('g1','g2')".
            var where = idColumm + " IN (" + string.Join(",", ids.Select((v) => $"'{v}'")) + ")";
            return builder.Where(where).Build(databaseType);
        }

        private CommandWrapper CreateInsertRowCommand(string tableName, Dictionary<string, object?> rowData)
        {
            if (string.IsNullOrEmpty(tableName))
            {
                throw new ArgumentException("Table name cannot be null or empty", nameof(tableName));
            }

            // An empty row yields null, and the caller then skips the insert.
            if (rowData == null || !rowData.Any())
            {
                return null;
            }

            var columns = rowData.Keys.ToList();
            // Each parameter is named "@" plus its column name and takes its value from rowData
            // under that key.
            return new CommandWrapper($"INSERT INTO {tableName} ({string.Join(", ", columns)}) VALUES ({string.Join(", ", columns.Select(c => "@" + c))})", rowData);
        }

        /// <summary>
        /// Marks a fixed family of table names as handled without copying any rows. A table name
        /// other than the two inspection tables adds nothing.
        /// </summary>
        private void FillCopiedInspectionRelatedTables(TableModel inspTable, SelectiveDataManagerContext managerContext)
        {
            if (inspTable.Name == "SECINSP")
            {
                managerContext.InpsectionRelatedCopiedTables.Add("SECINSP");
                managerContext.InpsectionRelatedCopiedTables.Add("SECTION");
                managerContext.InpsectionRelatedCopiedTables.Add("SECATTR");
                managerContext.InpsectionRelatedCopiedTables.Add("SECHIST");
                managerContext.InpsectionRelatedCopiedTables.Add("SECSOC");
                managerContext.InpsectionRelatedCopiedTables.Add("SECMES");
                managerContext.InpsectionRelatedCopiedTables.Add("SECMP");
                managerContext.InpsectionRelatedCopiedTables.Add("SECOBS");
                managerContext.InpsectionRelatedCopiedTables.Add("SECOBSMM");
                managerContext.InpsectionRelatedCopiedTables.Add("SECSTAT");
            }
            else if (inspTable.Name == "NODINSP")
            {
                managerContext.InpsectionRelatedCopiedTables.Add("NODINSP");
                managerContext.InpsectionRelatedCopiedTables.Add("NODE");
                managerContext.InpsectionRelatedCopiedTables.Add("NODSOC");
                managerContext.InpsectionRelatedCopiedTables.Add("NODPART");
                managerContext.InpsectionRelatedCopiedTables.Add("NODENTRY");
                managerContext.InpsectionRelatedCopiedTables.Add("NODBLDG");
                managerContext.InpsectionRelatedCopiedTables.Add("NODMES");
                managerContext.InpsectionRelatedCopiedTables.Add("NODMP");
                managerContext.InpsectionRelatedCopiedTables.Add("NODHIST");
                managerContext.InpsectionRelatedCopiedTables.Add("NODATTR");
                managerContext.InpsectionRelatedCopiedTables.Add("NODOBS");
                managerContext.InpsectionRelatedCopiedTables.Add("NODOBSMM");
                managerContext.InpsectionRelatedCopiedTables.Add("NODSTAT");
            }
        }
    }
}

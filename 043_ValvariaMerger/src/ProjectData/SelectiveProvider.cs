/*
 * Fetches the ids chosen for a selective merge by running SELECT queries that carry the merge
 * conditions stored per database short name and per table name. Inspection queries return
 * inspection ids, optionally paired with their section or node ids, and the related-table query
 * returns primary keys of link-table rows whose relation column points at given parent ids. Every
 * query is shaped by PrepareConstrainedSelectCommand, built for the handler's address type and run
 * through database.Handler.QueryAsync on database.Connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.ProjectMerge.MergeCondition;
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectData
{
    public class SelectiveProvider : ISelectiveProvider
    {
        /*
         * To get correct section and node ids related to reduced inspections for project tables
         * removes duplications with specialized Task query and foreign key relation tables
        */
        public async Task<(IEnumerable<Guid>, IEnumerable<Guid>)> GetInspectionAndAssetSelectedIdsAsync(
            IDictionary<string, IDictionary<string, MergerQueryBuilder>> selectiveDataManagerTableMergeConditions, 
            TableModel inspTable,
            DatabaseWrapper database, 
            CancellationToken token)
        {
            // No conditions or no table yields the default tuple, whose two sequences are both
            // null.
            if (selectiveDataManagerTableMergeConditions == null || !selectiveDataManagerTableMergeConditions.Any())
                return default;

            if (inspTable == null)
                return default;

            // Only the section and node inspection tables are accepted; any other table throws
            // ArgumentException.
            if (inspTable.Name != "SECINSP" && inspTable.Name != "NODINSP")
                throw new ArgumentException($"Table {inspTable.Name} is not a valid inspection table");

            var targetPrimaryKeyColumn = inspTable.PrimaryKey.Columns.First().Name;
            //Initialize here and use a default value when all foreign keys removed
            string targetAssetPrimaryKeyColumn = inspTable.ForeignKeys.FirstOrDefault(f => f.PrincipalTable.Name == "SECTION" || f.PrincipalTable.Name == "NODE")?.Column.Name;

            // The asset column comes from the first foreign key to SECTION or NODE and is null
            // when the table has none.
            string[] columns = { targetPrimaryKeyColumn, targetAssetPrimaryKeyColumn };
            // Both columns are requested in tuple order, inspection id first, asset id second.
            var selectedIds = await QuerySelectedColumnsAsync<(Guid inspId, Guid assetId)>(
                inspTable, 
                selectiveDataManagerTableMergeConditions, 
                columns, 
                database, 
                token);

            // Asset ids are deduplicated because several inspections can share one asset, e.g.
            // rows (i1,a1) and (i2,a1) give inspections [i1,i2] and assets [a1].
            return (selectedIds.Select(r => r.inspId), selectedIds.Select(r => r.assetId).Distinct());
        }

        public async Task<IEnumerable<Guid>> GetInspectionSelectedIdsAsync(IDictionary<string, IDictionary<string, MergerQueryBuilder>> selectiveDataManagerTableMergeConditions,
            TableModel inspTable,
            DatabaseWrapper database,
            CancellationToken token)
        {
            // Unlike the tuple variant, missing conditions or a missing table return null here.
            if (selectiveDataManagerTableMergeConditions is null || !selectiveDataManagerTableMergeConditions.Any())
                return null;

            if (inspTable == null)
                return null;

            if (inspTable.Name != "SECINSP" && inspTable.Name != "NODINSP")
                throw new ArgumentException($"Table {inspTable.Name} is not a valid inspection table");

            var targetPrimaryKeyColumn = inspTable.PrimaryKey.Columns.First().Name;
            string[] columns = { targetPrimaryKeyColumn };
            return await QuerySelectedColumnsAsync<Guid>(
                inspTable,
                selectiveDataManagerTableMergeConditions,
                columns,
                database,
                token);
        }

        public async Task<IEnumerable<Guid>> GetRelatedTableSelectedIdsAsync(
            IDictionary<string, IDictionary<string, MergerQueryBuilder>> selectiveDataManagerTableMergeConditions,
            RelatedTableModel relationTable,
            DatabaseWrapper database,
            CancellationToken token)
        {
            if (selectiveDataManagerTableMergeConditions is null || !selectiveDataManagerTableMergeConditions.Any())
                return null;

            // A relation model without a table or relation column name is rejected with
            // ArgumentException.
            if (relationTable is not { Table: not null } ||
                string.IsNullOrEmpty(relationTable?.RelationColumnName))
                throw new ArgumentException($"Invalid table relation model");

            // No parent ids means no query is run and null is returned.
            if (relationTable.ParentIds is not { } ||
                !relationTable.ParentIds.Any())
                return null;

            var command = CreateRelatedTableIdsQuery(relationTable, database, selectiveDataManagerTableMergeConditions);

            // Returns the primary key values of related rows that satisfy both the table's merge
            // conditions and the parent id list.
            return await database.Handler.QueryAsync<Guid>(database.Connection, command.Sql, command.Parameters, token);
        }

        /* 
         Related table using for link tables to inspection queries
        */
        private CommandWrapper CreateRelatedTableIdsQuery(RelatedTableModel relationTable,
            DatabaseWrapper database,
            IDictionary<string, IDictionary<string, MergerQueryBuilder>> conditionalQueryBuilders)
        {
            string[] columns = new string [] { relationTable.Table.PrimaryKey.Columns.FirstOrDefault().Name };
            // Parent ids are bound as parameters, not inlined: three parents give
            // "<RelationColumn> IN (@p0,@p1,@p2)" with @p0 to @p2 mapped to the ids in order.
            var whereClause = relationTable.RelationColumnName + " IN (" + string.Join(",", relationTable.ParentIds.Select((v, i) => $"@p{i}")) + ")";

            var parameters = relationTable.ParentIds
                .Select((v, i) => new KeyValuePair<string, object>($"@p{i}", v))
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

            // The IN clause is added to whatever builder this table already has, so its stored
            // merge conditions still apply.
            var relationQueryBuilder = PrepareConstrainedSelectCommand(relationTable.Table, conditionalQueryBuilders, columns, database.Handler.Address.ShortName)?
                .Where(whereClause, parameters);

            return relationQueryBuilder?.Build(database.Handler.Address.Type);
        }

        private async Task<IEnumerable<T>> QuerySelectedColumnsAsync<T>(
            TableModel inspTable, 
            IDictionary<string, IDictionary<string, MergerQueryBuilder>> conditionalQueryBuilders, 
            IEnumerable<string> columns,
            DatabaseWrapper database, 
            CancellationToken token)
        {
            CommandWrapper queryCommand = PrepareConstrainedSelectCommand(inspTable, conditionalQueryBuilders, columns, 
                                          database.Handler.Address.ShortName)?.Build(database.Handler.Address.Type);

            // A null command yields null instead of running a query.
            if (queryCommand == null)
                return null;

            return await database.Handler.QueryAsync<T>(database.Connection, queryCommand.Sql, queryCommand.Parameters, token);
        }

        /// <summary>
        /// prepare sql command for selective conditions
        /// </summary>
        /// <param name="table">merge table</param>
        /// <param name="conditionalQueryBuilders">merge conditions of the source database tables</param>
        /// <param name="columns">selected columns</param>
        /// <param name="databaseName">short name of the target database</param>
        private MergerQueryBuilder PrepareConstrainedSelectCommand(TableModel table, 
                                                      IDictionary<string, IDictionary<string, MergerQueryBuilder>> conditionalQueryBuilders, 
                                                      IEnumerable<string> columns, string databaseName)
        {
            // A database short name or table without an entry gets a fresh builder with no merge
            // conditions.
            conditionalQueryBuilders.TryGetValue(databaseName, out var databaseMergeCondition);
            var queryBuilder = (databaseMergeCondition != null && databaseMergeCondition.TryGetValue(table.Name, out var merger)) ? merger
                                                                                       : new MergerQueryBuilder();
            return queryBuilder.Select(columns.ToArray())
                        .From(table.Name);
        }
    }
}

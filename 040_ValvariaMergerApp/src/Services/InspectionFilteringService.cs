using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Valvaria.Project;
using Valvaria.Project.Model;

namespace Valvaria.Merger.App.Services
{
    /// <summary>
    /// Reads inspections of a project's node (NODINSP) and section (SECINSP) tables for the filter
    /// window, and counts how many a filter lets through.
    /// </summary>
    internal class InspectionFilteringService
    {
        public static readonly string[] InspectionTables = { "NODINSP", "SECINSP" };

        private const string CompletedCondition = "(INS_Control & 2) = 2";
        private const string CompletedOrAbandonedCondition = "((INS_Control & 2) = 2 OR (INS_Control & 1) = 1)";

        /// <summary>
        /// Null when the database cannot be read. Selected inspections are counted from the selection;
        /// "most recent" gives at most one inspection per table, on or after the newest start date of
        /// both tables (completed ones only for "most recent complete"), as the merge filters them.
        /// </summary>
        public async Task<int?> GetInspectionCountAsync(IDatabaseHandler userDatabase, InspectionsFilteringModel filtering)
        {
            var mode = filtering?.InspectionFiltering ?? InspectionFiltering.Off;
            if (mode == InspectionFiltering.SelectedInspections)
                return filtering.SelectedInspections?.Values.Where(v => v != null).Sum(v => v.Length) ?? 0;

            try
            {
                using DbConnection connection = userDatabase.CreateConnection();
                int count = 0;
                switch (mode)
                {
                    case InspectionFiltering.InspectionsPerSector:
                    case InspectionFiltering.InspectionPerPipe:
                        string condition = mode == InspectionFiltering.InspectionPerPipe ? CompletedCondition : "1 = 1";
                        // The newest date is handed back as it was read, so SQLite compares it with
                        // the stored text in the same format.
                        object newest = null;
                        DateTime newestDate = DateTime.MinValue;
                        foreach (var table in InspectionTables)
                        {
                            var value = await userDatabase.ExecuteScalarAsync<object>(connection, $"SELECT MAX(INS_StartDate) FROM {table} WHERE {condition}");
                            if (value == null || value is DBNull)
                                continue;
                            var date = Convert.ToDateTime(value, System.Globalization.CultureInfo.InvariantCulture);
                            if (newest == null || date > newestDate)
                            {
                                newest = value;
                                newestDate = date;
                            }
                        }
                        if (newest == null)
                            return 0;
                        foreach (var table in InspectionTables)
                            count += Math.Min(1, await CountAsync(userDatabase, connection, table, $"{condition} AND INS_StartDate >= @newest", new { newest }));
                        break;
                    case InspectionFiltering.CompletedAndAbandonedInspections:
                        foreach (var table in InspectionTables)
                            count += await CountAsync(userDatabase, connection, table, CompletedOrAbandonedCondition, null);
                        break;
                    default:
                        foreach (var table in InspectionTables)
                            count += await CountAsync(userDatabase, connection, table, "1 = 1", null);
                        break;
                }
                return count;
            }
            catch (DbException)
            {
                return null;
            }
        }

        private static async Task<int> CountAsync(IDatabaseHandler database, DbConnection connection, string table, string condition, object parameters)
            => Convert.ToInt32(await database.ExecuteScalarAsync<long>(connection, $"SELECT COUNT(*) FROM {table} WHERE {condition}", parameters));

        /// <summary>
        /// Every inspection with the key of its section or node (and for sections the keys of both
        /// nodes), newest first.
        /// </summary>
        public async Task<List<InspectionsFilteringItemModel>> GetInspectionsAsync(IDatabaseHandler userDatabase)
        {
            using DbConnection connection = userDatabase.CreateConnection();
            var nodes = await userDatabase.QueryAsync<InspectionsFilteringItemModel>(connection,
                "SELECT i.INS_PK, i.INS_Key, i.INS_StartDate, i.INS_StartTime, i.INS_InspectionDir, i.INS_InspectedLength, i.INS_Control, " +
                "i.INS_Node_FK AS Parent_PK, n.OBJ_Key AS Parent_Key, 'NODINSP' AS SourceTable " +
                "FROM NODINSP i LEFT JOIN NODE n ON n.OBJ_PK = i.INS_Node_FK");
            var sections = await userDatabase.QueryAsync<InspectionsFilteringItemModel>(connection,
                "SELECT i.INS_PK, i.INS_Key, i.INS_StartDate, i.INS_StartTime, i.INS_InspectionDir, i.INS_InspectedLength, i.INS_Control, " +
                "i.INS_Section_FK AS Parent_PK, s.OBJ_Key AS Parent_Key, 'SECINSP' AS SourceTable, " +
                "dn.OBJ_Key AS DownstreamNode_KEY, un.OBJ_Key AS UpstreamNode_KEY " +
                "FROM SECINSP i LEFT JOIN SECTION s ON s.OBJ_PK = i.INS_Section_FK " +
                "LEFT JOIN NODE dn ON dn.OBJ_PK = s.OBJ_ToNode_REF LEFT JOIN NODE un ON un.OBJ_PK = s.OBJ_FromNode_REF");
            return sections.Concat(nodes).OrderByDescending(i => i.INS_StartDate).ToList();
        }
    }
}

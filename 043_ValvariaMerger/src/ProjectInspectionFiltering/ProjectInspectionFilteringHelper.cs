/*
 * Turns each project's inspection-filtering setting into per-table merge conditions and registers
 * them in the merger options under the short name of the project's user database. The provider
 * walks every project whose filtering is not Off and asks the factory for a map from table name to
 * builder, covering SECINSP and NODINSP. The factory picks a builder by filtering mode. For the
 * two recent-date modes it first queries the user database for the latest INS_StartDate across
 * both tables. The query helper supplies both the condition builders and the date lookup queries.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectMerge.MergeCondition;
using Valvaria.Project;
using Valvaria.Project.Model;

namespace Valvaria.Merger.ProjectInspectionFiltering
{
    static class ProjectInspectionFilteringProvider
    {
        public static async Task HandleProjectInspectionFilteringAsync(MergerConfiguration configuration, CancellationToken cancellationToken = default)
        {
            IEnumerable<IValvariaProject> inspectionFilteringProjects = configuration.GetAllProjects()
                .Where(project => project.InspectionsFiltering.InspectionFiltering != InspectionFiltering.Off);

            foreach (IValvariaProject project in inspectionFilteringProjects)
            {
                Dictionary<string, MergerQueryBuilder> filteringQueryBuilders = await ProjectInspectionFilteringQueryFactory.CreateQueryBuildersAsync(project, cancellationToken);
                
                // A null map means neither table got a builder, for example SelectedInspections
                // with no GUIDs listed for either table, so nothing is registered for this
                // project.
                if (filteringQueryBuilders != null)
                {
                    // The outer key is the short name of the user database address; the inner map
                    // is keyed by table name.
                    configuration.Options.SelectiveDataManagerTableMergeConditions.Add(project.UserDatabase.Address.ShortName, filteringQueryBuilders);
                }
            }
        }
    }
    
    static class ProjectInspectionFilteringQueryFactory
    {
        public static async Task<Dictionary<string, MergerQueryBuilder>> CreateQueryBuildersAsync(
            IValvariaProject project,
            CancellationToken cancellationToken = default)
        {
            var userDatabaseHandler = project.UserDatabase;
            InspectionsFilteringModel filteringModel = project.InspectionsFiltering;
            
            // The database is queried only for the two recent-date modes. InspectionPerPipe asks
            // for the latest completed inspection and InspectionsPerSector for the latest
            // inspection of any kind, and both tables then share that one date.
            var recentDate = filteringModel.InspectionFiltering == InspectionFiltering.InspectionsPerSector || filteringModel.InspectionFiltering == InspectionFiltering.InspectionPerPipe
                ? await GetMostRecentDateAsync(userDatabaseHandler, filteringModel.InspectionFiltering == InspectionFiltering.InspectionPerPipe, cancellationToken)
                : default(DateTime?);
        
            var filteringQueryBuilders = new Dictionary<string, MergerQueryBuilder>()
            {
                { "SECINSP", GetQueryBuilder(filteringModel, "SECINSP", recentDate) },
                { "NODINSP", GetQueryBuilder(filteringModel, "NODINSP", recentDate) },
            };

            // Returning null instead of a map holding only nulls lets the caller skip
            // registration; a map with a single null entry is still returned as is.
            return filteringQueryBuilders.Any(q => q.Value != null) ? filteringQueryBuilders : null;
        }

        private static MergerQueryBuilder GetQueryBuilder(InspectionsFilteringModel filteringModel, string tableName, DateTime? recentDate)
        {
            // Modes not listed here, such as Off, give null. A null recent date becomes
            // DateTime.MaxValue, so the >= condition then matches only rows whose start date is
            // DateTime.MaxValue.
            return filteringModel.InspectionFiltering switch
            {
                InspectionFiltering.SelectedInspections => GetSelctedInspectionsCommand(filteringModel.SelectedInspections, tableName),
                InspectionFiltering.InspectionsPerSector => ProjectInspectionFilteringQueryHelper.GetInspectionRecentDateQueryCondtion(false, recentDate ?? DateTime.MaxValue),
                InspectionFiltering.InspectionPerPipe => ProjectInspectionFilteringQueryHelper.GetInspectionRecentDateQueryCondtion(true, recentDate ?? DateTime.MaxValue),
                InspectionFiltering.CompletedAndAbandonedInspections => ProjectInspectionFilteringQueryHelper.GetInspectionCompletedQueryCondtion(),
                _ => null,
            };
        }

        private static MergerQueryBuilder GetSelctedInspectionsCommand(Dictionary<string, Guid[]> selectedInspections, string table)
        {
            // Each GUID uses its default string form wrapped in single quotes, so two GUIDs g1 and
            // g2 give the condition INS_PK IN ('g1','g2'). The values go into the SQL text itself,
            // so Where receives no parameter values.
            string[] selectedInspectionsTable = selectedInspections.GetValueOrDefault(table)?.Select(s => $"'{s}'").ToArray();

            if (selectedInspectionsTable == null || selectedInspectionsTable.Length == 0)
            {
                // A table missing from the map, or mapped to an empty array, gets no builder.
                return null;
            }

            var paramString = string.Join(",", selectedInspectionsTable);

            return new MergerQueryBuilder()
                .Where($"INS_PK IN ({paramString})");
        }

        /// <summary>
        /// When completed is true, both lookups count only inspections whose INS_Control has the
        /// Completed bit. The one connection serves both scalar queries and is disposed when the
        /// method ends.
        /// </summary>
        private static async Task<DateTime?> GetMostRecentDateAsync(IDatabaseHandler userDatabaseHandler, bool completed = false, CancellationToken cancellationToken = default)
        {
            using DbConnection connection = userDatabaseHandler.CreateConnection();
            
            CommandWrapper nodinspQuery = ProjectInspectionFilteringQueryHelper.GetInspectionRecentDateQueryString("NODINSP", completed).Build(userDatabaseHandler.Address.Type);
            DateTime? nodInspRecentDate = await userDatabaseHandler.ExecuteScalarAsync<DateTime?>(connection, nodinspQuery.Sql, nodinspQuery.Parameters, cancellationToken);
            
            CommandWrapper secInspQuery = ProjectInspectionFilteringQueryHelper.GetInspectionRecentDateQueryString("SECINSP", completed).Build(userDatabaseHandler.Address.Type);
            DateTime? secInspRecentDate = await userDatabaseHandler.ExecuteScalarAsync<DateTime?>(connection, secInspQuery.Sql, secInspQuery.Parameters, cancellationToken);

            // Enumerable.Max over nullable values ignores nulls. If only SECINSP returns a date,
            // that date wins; if both are null, the result is null.
            return new DateTime?[] { secInspRecentDate, nodInspRecentDate }.Max();
        }
    }

    public static class ProjectInspectionFilteringQueryHelper
    {
        public static MergerQueryBuilder GetInspectionRecentDateQueryCondtion(bool completed, DateTime recentDate)
        {
            // With completed false, the second Where gets an empty condition, which the condition
            // builder drops together with its Completed value, so only recentDate becomes a
            // parameter.
            return new MergerQueryBuilder()
                .Where($"INS_StartDate >= @recentDate", recentDate)
                .Where($"{(completed ? MergeConditionHelper.BitCheckCondition("INS_Control", "@complatedFlag") : string.Empty)}", (int)InspectionControlFlag.Completed)
                .OrderBy($"INS_StartDate DESC")
                .Limit(1);
        }
        
        public static MergerQueryBuilder GetInspectionCompletedQueryCondtion()
        {
            // Yields the completed-bit check OR the abandoned-bit check. Completed and Abandoned
            // are bound to the first @name found in each returned condition text.
            return new MergerQueryBuilder()
                .Where($"{MergeConditionHelper.BitCheckCondition("INS_Control", "@complatedFlag")}", (int)InspectionControlFlag.Completed)
                .Or($"{MergeConditionHelper.BitCheckCondition("INS_Control", "@abandonedFlag")}", (int)InspectionControlFlag.Abandoned);
        }
        
        public static MergerQueryBuilder GetInspectionRecentDateQueryString(string tableName, bool completed)
        {
            // After Build, this selects the single latest INS_StartDate, using LIMIT 1 on SQLite
            // or TOP 1 on MSSql.
            return new MergerQueryBuilder()
                .Select("INS_StartDate")
                .From(tableName)
                .Where($"{(completed ? MergeConditionHelper.BitCheckCondition("INS_Control", "@complatedFlag") : string.Empty)}", (int)InspectionControlFlag.Completed)
                .OrderBy($"INS_StartDate DESC")
                .Limit(1);
        }
    }
}

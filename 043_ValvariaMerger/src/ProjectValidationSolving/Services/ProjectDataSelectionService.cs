/*
 * Collects the ids chosen for a selective merge from every project in a configuration, grouped by
 * table name. Projects are opened one at a time through the async enumerable. For each project,
 * only the SECINSP and NODINSP tables are queried, and the selective provider returns both
 * inspection ids and asset ids for them. The public method then merges these per-project lists
 * into one dictionary.
 */
using System.Runtime.CompilerServices;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectData;
using Valvaria.Merger.ProjectMerge.MergeCondition;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Project;
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectValidationSolving.Services;

public class ProjectDataSelectionService(ISelectiveProvider selectiveHandler) : IProjectDataSelectionService
{
    /// <summary>
    /// Id sets for the same table from different projects are unioned. For example, project A
    /// giving SECINSP {1,2} and project B giving SECINSP {2,3} yields SECINSP {1,2,3}.
    /// </summary>
    public async Task<Dictionary<string, HashSet<Guid>>> GetTablesSelectedIdsAsync(MergerConfiguration configuration, CancellationToken token)
    {
        var result = new Dictionary<string, HashSet<Guid>>();

        await foreach (var tables in GetProjectTableIdsAsyncEnumerable(configuration, token).WithCancellation(token))
        {
            foreach ((string key, HashSet<Guid>? value) in tables)
            {
                // The key is created before the null check, so a table whose id set came back null
                // still appears with an empty set.
                if (!result.ContainsKey(key))
                {
                    result[key] = [];
                }

                if (value != null)
                {
                    result[key].UnionWith(value);
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Each project is fully processed and its wrapper disposed before the next yield. The token
    /// passed through WithCancellation reaches here via EnumeratorCancellation.
    /// </summary>
    private async IAsyncEnumerable<List<(string TableName, HashSet<Guid>? SelectedIds)>> GetProjectTableIdsAsyncEnumerable(
        MergerConfiguration configuration,
        [EnumeratorCancellation] CancellationToken token)
    {
        var projects = configuration.GetAllProjects();
        foreach (var project in projects)
        {
            yield return await GetProjectTablesSelectedIdsAsync(configuration.Options.SelectiveDataManagerTableMergeConditions, project, token);
        }
    }

    private async Task<List<(string TableName, HashSet<Guid>? SelectedIds)>> GetProjectTablesSelectedIdsAsync(
        IDictionary<string, IDictionary<string, MergerQueryBuilder>> selectiveDataManagerTableMergeConditions,
        IValvariaProject project,
        CancellationToken token)
    {
        using var projectWrapper = await ProjectWrapper.CreateAsync(project, token);

        // All other tables are ignored, so they never get keys from this service.
        var tables = projectWrapper.UserDatabase.Model.Tables
            .Where(t => t.Name == "SECINSP" || t.Name == "NODINSP");

        var result = new List<(string, HashSet<Guid>?)>();
        foreach (TableModel? table in tables)
        {
            (IEnumerable<Guid>? selectedInspectionIds, IEnumerable<Guid>? selectedAssetIds) = await selectiveHandler.GetInspectionAndAssetSelectedIdsAsync(
                selectiveDataManagerTableMergeConditions,
                table,
                projectWrapper.UserDatabase,
                token
            );

            // The filter above leaves only two names, so the else branch always means NODINSP maps
            // to NODE.
            string assetTableName = table.Name == "SECINSP" ? "SECTION" : "NODE";

            // Each inspection table adds two entries, one for itself and one for its asset table,
            // and a null id list is kept as null.
            result.Add((table.Name, selectedInspectionIds?.ToHashSet()));
            result.Add((assetTableName, selectedAssetIds?.ToHashSet()));
        }

        return result;
    }
}

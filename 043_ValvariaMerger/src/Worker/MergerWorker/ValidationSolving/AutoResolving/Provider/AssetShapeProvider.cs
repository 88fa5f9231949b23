/*
 * Collects the OBJ_Shape_WKT text of conflict items from their projects' databases. Items are
 * grouped by project name, and the project for each group is resolved through
 * IProjectProviderService. Each group then gets one IN query, all run concurrently, and the
 * results are flattened into a single list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger;
using Valvaria.Merger.ProjectValidationSolving.AutoResolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Common;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;
using Valvaria.Project;

namespace Worker.MergerWorker.ValidationSolving.AutoResolving.Provider;

internal class AssetShapeProvider(IProjectProviderService projectProviderService) : IAssetShapeProvider
{
    private readonly IProjectProviderService _projectProviderService = projectProviderService;

    public async Task<List<string>> GetAssetShapesAsync(IEnumerable<ConflictItem> items, IEnumerable<IValvariaProject> projects, string tableName, CancellationToken cancellationToken)
    {
        var tasks = items.GroupBy(i => i.GetProjectName())
            .Select(g =>
            {
                var ids = g.Select(i => i.GetPropertyByNameValue<Guid>("OBJ_PK"));
                // Only the group's first item is used to resolve the project, and the rest of the
                // group shares that project name.
                var project = _projectProviderService.GetItemProject(g.First(), projects);

                return GetItemShapeAsync(project, ids, tableName, cancellationToken);
            });

        var results = await Task.WhenAll(tasks);
        // Shapes are flattened in group order. The query has no ORDER BY, so the row order within
        // a project is whatever the database returns.
        return results.SelectMany(s => s).ToList();
    }

    private async Task<IEnumerable<string>> GetItemShapeAsync(IValvariaProject project, IEnumerable<Guid> ids, string tableName, CancellationToken cancellationToken)
    {
        var command = GetAssetShapeCommnad(ids, tableName);

        // The connection is disposed when this method completes, after the query has been awaited.
        await using var connection = project.UserDatabase.CreateConnection();
        return await project.UserDatabase.QueryAsync<string>(
            connection,
            command.Sql,
            command.Parameters,
            cancellationToken);
    }

    private CommandWrapper GetAssetShapeCommnad(IEnumerable<Guid> ids, string tableName)
    {
        // Numbering restarts at @p0 on each call because each project's query is separate, so two
        // ids give OBJ_PK IN (@p0, @p1).
        var parameters = ids
                      .Select((id, index) => new KeyValuePair<string, object>($"@p{index}", id))
                      .ToDictionary(pair => pair.Key, pair => pair.Value);
        var paramNames = string.Join(", ", parameters.Keys);

        var sql = $"SELECT OBJ_Shape_WKT FROM {tableName} WHERE OBJ_PK IN ({paramNames})";

        return new(sql, parameters);
    }
}

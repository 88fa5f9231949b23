/*
 * Picks one testable inspection for each conflicting SECTION or NODE record, looked up in that
 * table's inspection table (SECINSP or NODINSP) by foreign key. Conflict items are grouped by
 * project name and each group's OBJ_PK values are queried concurrently against that project's
 * database. The returned rows are pooled across projects and reduced to one preferred inspection
 * per parent. Any other table name raises ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger;
using Valvaria.Merger.ProjectValidationSolving.AutoResolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.AutoResolving.Model;
using Valvaria.Merger.ProjectValidationSolving.Common;
using Valvaria.Merger.ProjectValidationSolving.Models;
using Valvaria.Project;

namespace Worker.MergerWorker.ValidationSolving.AutoResolving.Provider;

internal class AssetInspectionLengthDataProvider : IAssetInspectionLengthDataProvider
{
    /// <summary>
    /// Bit masks over INS_Control: 2 marks completed and 1 marks abandoned, so a Control of 3
    /// counts as both and is later dropped as abandoned.
    /// </summary>
    private const int INS_COMPLETED_BIT = 2;
    private const int INS_ABANDONED_BIT = 1;
    public async Task<List<InspectionData>> GetRelevantInspectionDataAsync(ValidationConflict validationConflict,
        IReadOnlyList<IValvariaProject> relevantProjects,
        SolvingContext solvingContext, CancellationToken cancellationToken)
    {
        var table = validationConflict.Conflict.TableName;
        var items = validationConflict.Conflict.ConflictItems;
        return await GetItemInspectionsAsync(items, relevantProjects, table, cancellationToken);
    }

    /// <summary>
    /// Maps an asset table to its inspection table and the column pointing back to the asset; keys
    /// match with the default case-sensitive string comparison.
    /// </summary>
    private readonly IReadOnlyDictionary<string, (string RelationTable, string RelationColumn)> _tableForeignKeyMapping = new Dictionary<string, (string RelationTable, string RelationColumn)>
    {
        { "SECTION", ("SECINSP", "INS_Section_FK") },
        { "NODE",    ("NODINSP",    "INS_Node_FK") }
    };

    private async Task<List<InspectionData>> GetItemInspectionsAsync(
        IEnumerable<ConflictItem> items,
        IEnumerable<IValvariaProject> projects,
        string tableName,
        CancellationToken cancellationToken)
    {
        // An unmapped table name yields the default tuple, whose two nulls trigger the exception
        // below.
        var (relationTable, relationColumn) = _tableForeignKeyMapping.GetValueOrDefault(tableName);
        if (relationTable is null && relationColumn is null)
        {
            throw new ArgumentException($"No inspection table mapping found for table: {tableName}");
        }

        var inspections = await Task.WhenAll(items.GroupBy(i => i.GetProjectName())
            .Select(async p =>
            {
                // Settings
                var ids = p.Select(i => i.GetPropertyByNameValue<Guid>("OBJ_PK"));
                var projectName = p.Key;
                // The project is the one whose database short name equals the group key, ignoring
                // case.
                var itemProject = projects.FirstOrDefault(p => p.UserDatabase.Address.ShortName.Equals(projectName, StringComparison.OrdinalIgnoreCase));

                // Get
                return await GetProjectInspectionDataAsync(ids, itemProject, relationTable, relationColumn, cancellationToken);
            }));

        // Rows are pooled before grouping by ParentId, so an asset found in several projects gets
        // one inspection chosen across all of them; a parent with no eligible row contributes
        // null.
        return inspections.SelectMany(i => i).GroupBy(i => i.ParentId).Select(g => GetInspectionToTest(g)).ToList();
    }

    /// <summary>
    /// Abandoned rows and rows without a length are dropped, and an unknown Control counts as
    /// neither abandoned nor completed. Given a completed 2020 inspection and an incomplete 2021
    /// one, the completed one wins, because dates only break ties between rows with equal
    /// completion.
    /// </summary>
    private InspectionData GetInspectionToTest(IEnumerable<InspectionData> inspections)
    {
        return inspections
             .Where(i => !i.IsAbandoned.GetValueOrDefault() && i.InspectedLength.HasValue)
             .OrderByDescending(i => i.IsCompleted.GetValueOrDefault())         // Completed first
             .ThenByDescending(i => i.StartDate)      // Newest date
             .ThenByDescending(i => i.StartTime)      // Newest time if tie
             .FirstOrDefault();                       // Take first
    }

    /// <summary>
    /// Each row's Control bits are decoded separately, and a null Control leaves both flags null
    /// rather than false.
    /// </summary>
    private async Task<IEnumerable<InspectionData>> GetProjectInspectionDataAsync(
        IEnumerable<Guid> parentIds,
        IValvariaProject project,
        string tableName,
        string relationColumn,
        CancellationToken cancellationToken)
    {
        var query = GetInspectionData(tableName: tableName, relationColumn: relationColumn, parentIds: parentIds);

        await using var connection = project.UserDatabase.CreateConnection();
        var items = await project.UserDatabase.QueryAsync<(Guid Id, Guid ParentId, int? Control, double? InspectedLength, DateTime? StartDate, DateTime StartTime)>(connection, query.Sql, query.Parameters, cancellationToken);
        return items.Select(i => new InspectionData
        {
            Id = i.Id,
            ParentId = i.ParentId,
            IsCompleted = i.Control.HasValue ? (i.Control & INS_COMPLETED_BIT) != 0 : (bool?)null,
            IsAbandoned = i.Control.HasValue ? (i.Control & INS_ABANDONED_BIT) != 0 : (bool?)null,
            InspectedLength = i.InspectedLength,
            StartDate = i.StartDate,
            StartTime = i.StartTime
        });
    }

    private CommandWrapper GetInspectionData(string tableName, string relationColumn, IEnumerable<Guid> parentIds)
    {
        // Each id becomes a positional parameter, so ids g1 and g2 give @p0 and @p1 and the filter
        // IN (@p0, @p1).
        var parameters = parentIds
                      .Select((id, index) => new KeyValuePair<string, object>($"@p{index}", id))
                      .ToDictionary(pair => pair.Key, pair => pair.Value);
        var paramNames = string.Join(", ", parameters.Keys);

        var sql = $"SELECT INS_PK as Id, {relationColumn} as ParentId, INS_Control as Control, INS_InspectedLength as InspectedLength, INS_StartDate as StartDate, INS_StartTime as StartTime " +
             $"FROM {tableName} " +
             $"WHERE {relationColumn} IN ({paramNames})";

        return new(sql, parameters);
    }
}

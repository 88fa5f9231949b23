/*
 * Finds records whose keys clash across the merged projects and turns them into conflicts to
 * solve. Error-level validation entities are grouped by table and by trimmed, lower-cased key, and
 * only groups with more than one item are kept as seeds. Each project's database is then queried
 * for non-deleted rows that carry keys seen in other projects. Those rows and the seeds are
 * regrouped, and each group becomes a Conflict whose items expose project name, primary key and
 * key. Each stage that finds nothing logs a warning and returns null instead of an empty list.
 */
using System.Runtime.CompilerServices;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectValidation;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;
using Valvaria.Project;

namespace Valvaria.Merger.ProjectValidationSolving.Solvers;

/// <summary>
/// Class SectionNodeKeyValidationConflictProvider.
/// Supported solving type is SectionNodeKey.
/// This provider handles the conflict of duplicate section node keys in the validation results.
/// It implements the IValidationConflictProvider interface to provide conflict information for section node key validation issues.
/// </summary>
public class SectionNodeKeyValidationConflictProvider : IValidationConflictProvider
{
    /// <inheritdoc />
    public SolvingType SupportedSolvingType => SolvingType.SectionNodeKey;

    /// <inheritdoc />
    public async Task<List<ValidationConflict>?> GetConflictsAsync(
        MergerConfiguration configuration,
        ValidationResultData? validationResult,
        Logger? logger,
        CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(configuration);
        // Only results with an Error outcome contribute, and their entities are flattened into one
        // sequence. A null validationResult makes the whole chain null.
        IEnumerable<ValidationEntity>? validationEntities = validationResult?.GetValidationResults()
            .Where(r => r.Result == ValidationResult.Error).SelectMany(r=>r.ValidationEntities);
        // A null result and an empty entity sequence both end here.
        if (validationEntities is null || !validationEntities.Any())
        {
            logger?.Warn("No validation entities found for SectionNodeKeyValidationSolver");
            return null;
        }

        // Seeds come only from the validation entities. If no key occurs twice among them, no
        // database is queried.
        List<DuplicateGroup> tableDuplicates = GetDuplicateItems(validationEntities);

        if (!tableDuplicates.Any())
        {
            logger?.Warn("No duplicates found for SectionNodeKeyValidationSolver");
            return null;
        }

        List<DuplicateGroup> allProjectGroupDuplicates =
            await GetAllDuplicateGroupsAsync(configuration, tableDuplicates, cancellationToken);

        // GetConflict returns null for groups that yield fewer than two items, and OfType drops
        // those nulls.
        List<Conflict> conflictModels = allProjectGroupDuplicates
            .Select<DuplicateGroup, Conflict?>(x => GetConflict(x.TableName, x.Items, logger))
            .OfType<Conflict>().ToList();

        if (conflictModels is null || !conflictModels.Any())
        {
            logger?.Warn(
                "SectionNodeKeyValidationConflictProvider: Could not prepare conflict models");
            return null;
        }

        // Each conflict is offered with this provider's solving type as its only option.
        return conflictModels.Select(c => new ValidationConflict()
        {
            Conflict = c,
            ConflictSolvingTypes = [SupportedSolvingType]
        }).ToList();
    }

    /// <summary>
    /// Entities whose Context is not a non-empty Guid are dropped, because Context becomes the item
    /// Id. The grouping key is the table plus the trimmed, lower-cased key, so "Foo" in project A
    /// and "foo " in project B form one group of two. Each item keeps the trimmed key in its
    /// original case, and a key seen once is discarded.
    /// </summary>
    private List<DuplicateGroup> GetDuplicateItems(IEnumerable<ValidationEntity> validationEntities) =>
        validationEntities
            .Where(v => v.Context is Guid guid && guid != Guid.Empty)
            .GroupBy(v => new
            {
                v.TableName,
                Key = v.EntityKey?.ToString().Trim().ToLowerInvariant()
            })
            .Select(g => new DuplicateGroup(
                g.Key.TableName,
                g.Select(v =>
                    new DuplicateKeyItem(
                        v.Project.UserDatabase.Address.ShortName,
                        (Guid)v.Context,
                        v.EntityKey?.ToString().Trim())).ToList()))
            .Where(group => group.Items.Count > 1)
            .ToList();

    private async Task<List<DuplicateGroup>> GetAllDuplicateGroupsAsync(MergerConfiguration configuration,
        List<DuplicateGroup> tableDuplicates, CancellationToken cancellationToken)
    {
        // Every project is queried, including the ones the seed items came from.
        List<IValvariaProject> projects = configuration.GetAllProjects().ToList();

        // For each table, the items of all its seed groups are merged into one list, so each
        // project issues one query per table.
        Dictionary<string, List<DuplicateKeyItem>> groupedTableDuplicates =
            tableDuplicates.GroupBy(td => td.TableName)
                .ToDictionary(g => g.Key, g => g.SelectMany(td => td.Items).ToList());

        // Queries every project in parallel, one connection each, then appends the original
        // validation duplicates before regrouping. A record seen both from validation and from its
        // own database is kept only once when the groups are recreated.
        List<DuplicateGroup> allDuplicates = (await Task.WhenAll(projects.Select((p) =>
                GetProjectDuplicatesAsync(p, groupedTableDuplicates, cancellationToken))))
            .SelectMany(duplicates => duplicates)
            .Concat(tableDuplicates)
            .ToList();

        return RecreateDuplicateGroups(allDuplicates);
    }

    /// <summary>
    /// Flattens groups to table/item pairs and regroups them by table and normalized key, then
    /// drops groups left with one item. For example, a seed of A/id1 "Foo" and B/id2 "foo", plus
    /// query rows A/id1 and B/id3 "FOO", yields A/id1, B/id2 and B/id3.
    /// </summary>
    private List<DuplicateGroup> RecreateDuplicateGroups(List<DuplicateGroup> allTableGroups) =>
        allTableGroups.SelectMany(g => g.Items.Select(item => new
        {
            g.TableName,
            item
        }))
        .GroupBy(x => new { x.TableName, Key = x.item.Key?.Trim().ToLowerInvariant() })
        .Select(g => new DuplicateGroup(g.Key.TableName,
            g.Select(x => x.item).DistinctBy(i => (i.ProjectName, i.Id)).ToList()))
        .Where(group => group.Items.Count > 1)
        .ToList();

    private async Task<List<DuplicateGroup>> GetProjectDuplicatesAsync(IValvariaProject project,
        Dictionary<string, List<DuplicateKeyItem>> tableDuplicates,
        CancellationToken cancellationToken)
    {
        // The connection is disposed only after every table of this project has been queried on
        // it, one after another.
        await using var connection = project.UserDatabase.CreateConnection();
        var projectName = project.UserDatabase.Address.ShortName;
        var result = new List<DuplicateGroup>();

        foreach (KeyValuePair<string, List<DuplicateKeyItem>> tableDuplicate in tableDuplicates)
        {
            var duplicates = await GetProjectTableDuplicatesAsync(project, connection, tableDuplicate.Key,tableDuplicate.Value, cancellationToken);

            if (duplicates.Any())
            {
                result.Add(new DuplicateGroup(tableDuplicate.Key, duplicates.ToList()));
            }

        }

        return result;
    }

    private async Task<List<DuplicateKeyItem>> GetProjectTableDuplicatesAsync(IValvariaProject project,
        System.Data.Common.DbConnection connection,
        string tableName,
        List<DuplicateKeyItem> duplicates,
        CancellationToken cancellationToken)
    {
        string projectName = project.UserDatabase.Address.ShortName;
        // Project names are compared case-insensitively, and only keys belonging to other projects
        // are looked up here. If every item belongs to this project, no query runs.
        var keysFromOtherProjects = duplicates
            .Where(d => !d.ProjectName.Equals(projectName, StringComparison.InvariantCultureIgnoreCase))
            .Select(d => d.Key)
            .Distinct().ToList();

        if (!keysFromOtherProjects.Any())
        {
            return [];
        }

        var command = GetDuplicateKeyItemCommand(tableName, keysFromOtherProjects);

        // Returned rows are tagged with this project's name. Their keys come back as stored, so
        // their case may differ from the seed's, and the regrouping normalizes it.
        return (await project.UserDatabase.QueryAsync<(Guid Id, string Key)>(connection, command, null,
                cancellationToken))
            .Select(d => new DuplicateKeyItem(projectName, d.Id, d.Key)).ToList();
    }

    private Conflict? GetConflict(
        string tableName,
        IEnumerable<DuplicateKeyItem> groupEntities,
        Logger? logger)
    {
        // Null items are filtered out. A group with fewer than two remaining items gives a warning
        // and null.
        List<ConflictItem>? conflictItems = groupEntities?.Select(GetConflictItem).OfType<ConflictItem>().ToList();

        if (conflictItems is null || conflictItems.Count < 2)
        {
            logger?.Warn($"Conflict items count is less than 2 for table " + tableName);
            return null;
        }

        return new Conflict
        {
            TableName = tableName,
            ConflictItems = conflictItems
        };
    }

    private ConflictItem? GetConflictItem(DuplicateKeyItem item)
    {
        if (item == null)
        {
            return null;
        }

        // The project name and primary key identify the row and are marked as non-conflicting.
        // Only the key property is flagged as the conflicting value.
        return new ConflictItem([
            new ConflictProperty()
            {
                PropertyName = "ShortName",
                PropertyValue = item.ProjectName,
                IsConflict = false
            },
            new ConflictProperty()
            {
                PropertyName = "OBJ_PK",
                PropertyValue = item.Id.ToString(),
                IsConflict = false
            },
            new ConflictProperty()
            {
                PropertyName = "OBJ_Key",
                PropertyValue = item.Key,
                IsConflict = true
            }
        ]);
    }

    private string GetDuplicateKeyItemCommand(string tableName, IEnumerable<string?> keys)
    {
        // Each key is wrapped in single quotes with embedded quotes doubled, so O'Brien becomes
        // 'O''Brien', and a null key becomes ''. The caller only passes a non-empty key list, so
        // the IN list is never empty. Rows with a non-null OBJ_Deleted are excluded.
        var keyList = string.Join(",", keys.Select(k => "'" + k?.Replace("'", "''") + "'"));
        return
            "SELECT OBJ_PK as [Id], OBJ_Key as [Key] " +
            $"FROM {tableName} " +
            $"WHERE OBJ_Deleted is null AND OBJ_Key IN ({keyList})";
    }

    private record DuplicateKeyItem(string ProjectName, Guid Id, string Key);

    private record DuplicateGroup(string TableName, List<DuplicateKeyItem> Items);
}

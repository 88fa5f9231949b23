/*
 * Reads every live, non-blank SECTION and NODE key of the target and each source, and reports keys
 * whose rows carry different OBJ_Type values across projects. Each table in the model gets its own
 * child result, which is added to the returned result even when that table has no conflict. The
 * parent result collects every child's entities, and its message joins the children's messages.
 */
using Valvaria.Merger.ProjectValidation;

namespace Valvaria.Merger.ProjectValidators;

/// <summary>
/// Finds section and node keys (trimmed, ignoring case) that different projects give to rows of
/// different types (OBJ_Type). One child result per table, each row reported with its key as
/// entity key and its id and type as context, the form the type conflict provider reads.
/// </summary>
public class SectionNodeTypeValidator : IValidator
{
    private static readonly string[] Tables = ["SECTION", "NODE"];

    public IEnumerable<ValidationTableModel> ValidationTableModel { get; } =
        Tables.Select(t => new ValidationTableModel(t, [new ValidationColumnModel("OBJ_Key", false), new ValidationColumnModel("OBJ_Type", false)])).ToList();

    public async Task<ValidationResultData> ValidateAsync(ProjectWrapper targetProject, IReadOnlyList<ProjectWrapper> sourceProjects, CancellationToken token)
    {
        var result = new ValidationResultData(this) { CanBeSolved = true, ValidationTables = ValidationTableModel };
        var allEntities = new List<ValidationEntity>();
        // Looping over the table models rather than the plain names lets each child result point
        // to its own table model, with table.Name as the queried table.
        foreach (var table in ValidationTableModel)
        {
            var rows = new List<(ProjectWrapper Project, Guid Id, string Key, string Type)>();
            // The target is prepended, so its rows come before the source rows within each key
            // group.
            foreach (var project in sourceProjects.Prepend(targetProject))
            {
                var database = project.UserDatabase;
                var found = await database.Handler.QueryAsync<(Guid Id, string Key, string Type)>(database.Connection,
                    $"SELECT OBJ_PK, OBJ_Key, OBJ_Type FROM {table.Name} WHERE OBJ_Deleted IS NULL AND OBJ_Key IS NOT NULL", null, token);
                // Keys are trimmed and blank ones dropped, but the type is kept as read, so types
                // that differ only in case count as different.
                rows.AddRange(found.Where(r => !string.IsNullOrWhiteSpace(r.Key)).Select(r => (project, r.Id, r.Key.Trim(), r.Type)));
            }

            // Rows are grouped by lower-cased trimmed key. A group conflicts when it spans at
            // least two projects and two types: target SECTION "S1" of type A and source "s1 " of
            // type B are both reported.
            var entities = rows.GroupBy(r => r.Key.ToLowerInvariant())
                .Where(g => g.Select(r => r.Project).Distinct().Count() > 1 && g.Select(r => r.Type).Distinct().Count() > 1)
                .SelectMany(g => g)
                .Select(r => new ValidationEntity(r.Project.Project, table.Name, r.Key, new SectionNodeTypeValidationData(r.Id, r.Type)))
                .ToList();
            var child = new ValidationResultData(this) { CanBeSolved = true, ValidationTable = table, ValidationEntities = entities };
            if (entities.Count > 0)
            {
                child.Result = ValidationResult.Error;
                child.Message = $"{entities.Count} {table.Name} row(s) share their key with rows of another type";
            }

            result.AddValidationResult(child);
            allEntities.AddRange(entities);
        }

        result.ValidationEntities = allEntities;
        // Null child messages are skipped, so only tables with conflicts contribute text; with no
        // conflict at all the message is the empty string.
        result.Message = string.Join("; ", result.GetValidationResults().Select(r => r.Message).Where(m => m is not null));
        return result;
    }
}

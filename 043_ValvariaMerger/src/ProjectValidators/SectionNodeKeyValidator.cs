using Valvaria.Merger.ProjectValidation;

namespace Valvaria.Merger.ProjectValidators;

/// <summary>
/// Finds section and node keys (OBJ_Key, trimmed, ignoring case) that different projects give
/// to different rows. Each such row is reported with the key as entity key and its primary key
/// as context, the form the key conflict provider reads.
/// </summary>
public class SectionNodeKeyValidator : IValidator
{
    private static readonly string[] Tables = ["SECTION", "NODE"];

    public IEnumerable<ValidationTableModel> ValidationTableModel { get; } =
        Tables.Select(t => new ValidationTableModel(t, [new ValidationColumnModel("OBJ_Key", true)])).ToList();

    public async Task<ValidationResultData> ValidateAsync(ProjectWrapper targetProject, IReadOnlyList<ProjectWrapper> sourceProjects, CancellationToken token)
    {
        var result = new ValidationResultData(this) { CanBeSolved = true, ValidationTables = ValidationTableModel };
        var entities = new List<ValidationEntity>();
        foreach (var table in Tables)
        {
            var rows = new List<(ProjectWrapper Project, Guid Id, string Key)>();
            foreach (var project in sourceProjects.Prepend(targetProject))
            {
                var database = project.UserDatabase;
                var keys = await database.Handler.QueryAsync<(Guid Id, string Key)>(database.Connection,
                    $"SELECT OBJ_PK, OBJ_Key FROM {table} WHERE OBJ_Deleted IS NULL AND OBJ_Key IS NOT NULL", null, token);
                rows.AddRange(keys.Where(k => !string.IsNullOrWhiteSpace(k.Key)).Select(k => (project, k.Id, k.Key.Trim())));
            }

            foreach (var group in rows.GroupBy(r => r.Key.ToLowerInvariant()))
            {
                // The same row copied into several projects is no conflict; different rows of
                // different projects are.
                if (group.Select(r => r.Id).Distinct().Count() < 2 || group.Select(r => r.Project).Distinct().Count() < 2)
                {
                    continue;
                }

                entities.AddRange(group.Select(r => new ValidationEntity(r.Project.Project, table, r.Key, r.Id)));
            }
        }

        if (entities.Count > 0)
        {
            result.Result = ValidationResult.Error;
            result.Message = $"{entities.Count} section or node row(s) share their key with other rows";
            result.ValidationEntities = entities;
        }

        return result;
    }
}

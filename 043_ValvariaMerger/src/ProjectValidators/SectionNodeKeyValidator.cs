using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectValidation;

namespace Valvaria.Merger.ProjectValidators;

/// <summary>
/// Finds section and node keys (OBJ_Key, trimmed, ignoring case) that different projects give
/// to different rows. Each such row is reported with the key as entity key and its primary key
/// as context, the form the key conflict provider reads. When only duplicated target data is
/// copied into an existing target, that target may be huge: only its rows with the sources' keys
/// are read.
/// </summary>
public class SectionNodeKeyValidator : IValidator
{
    private static readonly string[] Tables = ["SECTION", "NODE"];

    /// <summary>
    /// Keys per query when the target is read for the sources' keys only.
    /// </summary>
    private const int KeysPerQuery = 500;

    public SectionNodeKeyValidator() : this(MergerTarget.NewProject, MergerEfficiency.Default)
    {
    }

    public SectionNodeKeyValidator(MergerTarget target, MergerEfficiency efficiency)
    {
        Target = target;
        Efficiency = efficiency;
    }

    public MergerTarget Target { get; }

    public MergerEfficiency Efficiency { get; }

    private bool ReadsSharedTargetKeysOnly => Target == MergerTarget.ExistingProject && Efficiency == MergerEfficiency.CopyDuplicatedDataOnly;

    public IEnumerable<ValidationTableModel> ValidationTableModel { get; } =
        Tables.Select(t => new ValidationTableModel(t, [new ValidationColumnModel("OBJ_Key", true)])).ToList();

    public async Task<ValidationResultData> ValidateAsync(ProjectWrapper targetProject, IReadOnlyList<ProjectWrapper> sourceProjects, CancellationToken token)
    {
        var result = new ValidationResultData(this) { CanBeSolved = true, ValidationTables = ValidationTableModel };
        var entities = new List<ValidationEntity>();
        foreach (var table in Tables)
        {
            var rows = new List<(ProjectWrapper Project, Guid Id, string Key)>();
            foreach (var project in sourceProjects)
            {
                rows.AddRange(await ReadKeysAsync(project, table, null, token));
            }

            var sourceKeys = ReadsSharedTargetKeysOnly ? rows.Select(r => r.Key.ToLowerInvariant()).Distinct().ToList() : null;
            rows.InsertRange(0, await ReadKeysAsync(targetProject, table, sourceKeys, token));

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

    /// <summary>
    /// The live keyed rows of the table, trimmed; with <paramref name="onlyKeys"/> (lower case),
    /// only the rows with one of those keys.
    /// </summary>
    private static async Task<List<(ProjectWrapper Project, Guid Id, string Key)>> ReadKeysAsync(ProjectWrapper project, string table, List<string>? onlyKeys, CancellationToken token)
    {
        var database = project.UserDatabase;
        var sql = $"SELECT OBJ_PK, OBJ_Key FROM {table} WHERE OBJ_Deleted IS NULL AND OBJ_Key IS NOT NULL";
        var found = new List<(Guid Id, string Key)>();
        if (onlyKeys is null)
        {
            found.AddRange(await database.Handler.QueryAsync<(Guid Id, string Key)>(database.Connection, sql, null, token));
        }
        else
        {
            foreach (var chunk in onlyKeys.Chunk(KeysPerQuery))
            {
                found.AddRange(await database.Handler.QueryAsync<(Guid Id, string Key)>(database.Connection,
                    sql + " AND LOWER(TRIM(OBJ_Key)) IN @keys", new { keys = chunk }, token));
            }
        }

        return found.Where(k => !string.IsNullOrWhiteSpace(k.Key)).Select(k => (project, k.Id, k.Key.Trim())).ToList();
    }
}

using Valvaria.Merger.ProjectValidation;
using Valvaria.Project;

namespace Valvaria.Merger.ProjectValidators;

/// <summary>
/// Checks that the sources use the templates and catalogs of the target: every set of default
/// templates and catalogs of a source job must be one of the target's. A mismatch cannot be
/// solved by the merge (its result stops the solver).
/// </summary>
public class ProjectTemplateValidator : IValidator
{
    private static readonly string[] TemplateColumns =
    [
        "JOB_DefSectionTpl_REF", "JOB_DefSectionCat_REF", "JOB_DefLateralTpl_REF",
        "JOB_DefLateralCat_REF", "JOB_DefNodeTpl_REF", "JOB_DefNodeCat_REF"
    ];

    /// <summary>
    /// Whether a mismatch may be handed to the solver.
    /// </summary>
    public bool AllowResolve { get; set; }

    /// <summary>
    /// Source template or catalog ids the user declared equivalent to a target one: a source set
    /// matches when it equals a target set after this mapping (TemplateUpdater applies it).
    /// </summary>
    public Dictionary<Guid, Guid> EquivalentTemplatesAndCatalogs { get; set; } = [];

    public IEnumerable<ValidationTableModel> ValidationTableModel { get; } =
        [new ValidationTableModel("JOB", TemplateColumns.Select(c => new ValidationColumnModel(c, false)))];

    public async Task<ValidationResultData> ValidateAsync(ProjectWrapper targetProject, IReadOnlyList<ProjectWrapper> sourceProjects, CancellationToken token)
    {
        var result = new ValidationResultData(this) { CanBeSolved = AllowResolve, ValidationTables = ValidationTableModel };
        var targetSets = await ReadTemplateSetsAsync(targetProject, token);
        var entities = new List<ValidationEntity>();
        foreach (var source in sourceProjects)
        {
            foreach (var set in (await ReadTemplateSetsAsync(source, token)).Where(s => targetSets.Count > 0 && !targetSets.Contains(MapEquivalents(s))))
            {
                entities.Add(new ValidationEntity(source.Project, "JOB", set));
            }
        }

        if (entities.Count > 0)
        {
            result.Result = ValidationResult.Error;
            result.Message = $"{entities.Count} template and catalog set(s) of the sources are not used in the target project";
            result.ValidationEntities = entities;
        }

        return result;
    }

    /// <summary>
    /// The set with each id that has a declared equivalent replaced by it.
    /// </summary>
    private string MapEquivalents(string set) =>
        string.Join("|", set.Split('|').Select(id =>
            Guid.TryParse(id, out var guid) && EquivalentTemplatesAndCatalogs.TryGetValue(guid, out var target)
                ? target.ToString().ToLowerInvariant()
                : id));

    /// <summary>
    /// The distinct template and catalog sets of the project's jobs, each written as one text.
    /// </summary>
    private static async Task<HashSet<string>> ReadTemplateSetsAsync(ProjectWrapper project, CancellationToken token)
    {
        var database = project.UserDatabase;
        var columns = string.Join(" || '|' || ", TemplateColumns.Select(c => $"COALESCE(LOWER({c}), '')"));
        if (database.Handler.Address.Type != Valvaria.Project.Connection.DatabaseType.SQLite)
        {
            columns = string.Join(" + '|' + ", TemplateColumns.Select(c => $"COALESCE(LOWER(CAST({c} AS NVARCHAR(36))), '')"));
        }

        var sets = await database.Handler.QueryAsync<string>(database.Connection,
            $"SELECT DISTINCT {columns} FROM JOB WHERE JOB_Deleted IS NULL", null, token);
        return sets.Where(s => s.Trim('|').Length > 0).ToHashSet(StringComparer.OrdinalIgnoreCase);
    }
}

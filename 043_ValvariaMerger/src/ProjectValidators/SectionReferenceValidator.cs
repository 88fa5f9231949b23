/*
 * Reads the live, keyed sections of the target and each source together with their from and to
 * node ids and node keys. It reports every section of a trimmed key that appears in more than one
 * project with differing node references. The error result carries these sections, each keyed by
 * its trimmed key and holding its row data as context.
 */
using Valvaria.Merger.ProjectValidation;

namespace Valvaria.Merger.ProjectValidators;

/// <summary>
/// Finds sections whose key (trimmed) several projects use with different upstream or downstream
/// node references. Each such section is reported with its key as entity key and its references
/// as context, the form the section reference conflict provider reads.
/// </summary>
public class SectionReferenceValidator : IValidator
{
    /// <summary>
    /// The LEFT JOINs keep a section whose node reference has no NODE row, with a null node key, so
    /// such a section is still compared.
    /// </summary>
    private const string Sql =
        "SELECT s.OBJ_PK, s.OBJ_Key, s.OBJ_FromNode_REF, f.OBJ_Key AS FromNodeKey, s.OBJ_ToNode_REF, t.OBJ_Key AS ToNodeKey " +
        "FROM SECTION s LEFT JOIN NODE f ON f.OBJ_PK = s.OBJ_FromNode_REF LEFT JOIN NODE t ON t.OBJ_PK = s.OBJ_ToNode_REF " +
        "WHERE s.OBJ_Deleted IS NULL AND s.OBJ_Key IS NOT NULL";

    public IEnumerable<ValidationTableModel> ValidationTableModel { get; } =
    [
        new ValidationTableModel("SECTION",
            [new ValidationColumnModel("OBJ_Key", false), new ValidationColumnModel("OBJ_FromNode_REF", false), new ValidationColumnModel("OBJ_ToNode_REF", false)])
    ];

    public async Task<ValidationResultData> ValidateAsync(ProjectWrapper targetProject, IReadOnlyList<ProjectWrapper> sourceProjects, CancellationToken token)
    {
        var result = new ValidationResultData(this) { CanBeSolved = true, ValidationTables = ValidationTableModel };
        var rows = new List<(ProjectWrapper Project, SectionReferenceValidationData Data)>();
        foreach (var project in sourceProjects.Prepend(targetProject))
        {
            var database = project.UserDatabase;
            var sections = await database.Handler.QueryAsync<SectionReferenceValidationData>(database.Connection, Sql, null, token);
            // Sections with a blank key are dropped here, before grouping.
            rows.AddRange(sections.Where(s => !string.IsNullOrWhiteSpace(s.OBJ_Key)).Select(s => (project, s)));
        }

        // Grouping uses the trimmed key without lower-casing, so "S1" and "s1" form separate
        // groups. Target S1 N1→N2 and source S1 N1→N3 differ in the to-node id, so both rows are
        // reported. Node ids are compared, not node keys, and a null reference counts as one more
        // distinct value.
        var entities = rows.GroupBy(r => r.Data.OBJ_Key.Trim())
            .Where(g => g.Select(r => r.Project).Distinct().Count() > 1
                        && (g.Select(r => r.Data.OBJ_FromNode_REF).Distinct().Count() > 1 || g.Select(r => r.Data.OBJ_ToNode_REF).Distinct().Count() > 1))
            .SelectMany(g => g)
            .Select(r => new ValidationEntity(r.Project.Project, "SECTION", r.Data.OBJ_Key.Trim(), r.Data))
            .ToList();
        if (entities.Count > 0)
        {
            result.Result = ValidationResult.Error;
            result.Message = $"{entities.Count} section row(s) share their key with sections between other nodes";
            result.ValidationEntities = entities;
        }

        return result;
    }
}

using Valvaria.Merger.ProjectValidation;

namespace Valvaria.Merger.ProjectValidators;

/// <summary>
/// Finds inspections (SECINSP, NODINSP) whose id several projects link to different parent
/// sections or nodes. Each such inspection is reported with its id as entity key and its parent
/// as context, the form the inspection reference conflict provider reads.
/// </summary>
public class SectionNodeInspectionReferenceValidator : IValidator
{
    private static readonly (string Table, string ForeignKey, string Parent)[] Tables =
        [("SECINSP", "INS_Section_FK", "SECTION"), ("NODINSP", "INS_Node_FK", "NODE")];

    /// <summary>
    /// One inspection row: its id and key, and the id and key of its parent.
    /// </summary>
    public class InspectionReferenceValidationContext
    {
        public Guid PrimaryKey { get; set; }
        public string Key { get; set; }
        public Guid ForeignKey { get; set; }
        public string ParentKey { get; set; }
    }

    public IEnumerable<ValidationTableModel> ValidationTableModel { get; } =
        Tables.Select(t => new ValidationTableModel(t.Table, [new ValidationColumnModel("INS_PK", true), new ValidationColumnModel(t.ForeignKey, false)])).ToList();

    public async Task<ValidationResultData> ValidateAsync(ProjectWrapper targetProject, IReadOnlyList<ProjectWrapper> sourceProjects, CancellationToken token)
    {
        var result = new ValidationResultData(this) { CanBeSolved = true, ValidationTables = ValidationTableModel };
        var entities = new List<ValidationEntity>();
        foreach (var (table, foreignKey, parent) in Tables)
        {
            var rows = new List<(ProjectWrapper Project, InspectionReferenceValidationContext Context)>();
            foreach (var project in sourceProjects.Prepend(targetProject))
            {
                var database = project.UserDatabase;
                var inspections = await database.Handler.QueryAsync<InspectionReferenceValidationContext>(database.Connection,
                    $"SELECT i.INS_PK AS PrimaryKey, i.INS_Key AS [Key], i.{foreignKey} AS ForeignKey, p.OBJ_Key AS ParentKey " +
                    $"FROM {table} i LEFT JOIN {parent} p ON p.OBJ_PK = i.{foreignKey} WHERE i.INS_Deleted IS NULL", null, token);
                rows.AddRange(inspections.Select(i => (project, i)));
            }

            entities.AddRange(rows.GroupBy(r => r.Context.PrimaryKey)
                .Where(g => g.Select(r => r.Project).Distinct().Count() > 1 && g.Select(r => r.Context.ForeignKey).Distinct().Count() > 1)
                .SelectMany(g => g)
                .Select(r => new ValidationEntity(r.Project.Project, table, r.Context.PrimaryKey, r.Context)));
        }

        if (entities.Count > 0)
        {
            result.Result = ValidationResult.Error;
            result.Message = $"{entities.Count} inspection row(s) are linked to other parents in other projects";
            result.ValidationEntities = entities;
        }

        return result;
    }
}

using Valvaria.Merger.Helpers;
using Valvaria.Merger.ProjectValidation;

namespace Valvaria.Merger.ProjectValidators;

/// <summary>
/// Checks that the projects share one coordinate system (PRJ_SystemCoordinate, compared as
/// coordinate systems, so an EPSG code and its WKT match). Projects without one impose none. On a
/// mismatch every project row is reported with its key as entity key and its system as context,
/// the form the coordinate conflict provider reads.
/// </summary>
public class ProjectSystemCoordinateValidator : IValidator
{
    public IEnumerable<ValidationTableModel> ValidationTableModel { get; } =
        [new ValidationTableModel("PROJECT", [new ValidationColumnModel("PRJ_SystemCoordinate", false)])];

    public async Task<ValidationResultData> ValidateAsync(ProjectWrapper targetProject, IReadOnlyList<ProjectWrapper> sourceProjects, CancellationToken token)
    {
        var result = new ValidationResultData(this) { CanBeSolved = true, ValidationTables = ValidationTableModel };
        var entities = new List<ValidationEntity>();
        foreach (var project in sourceProjects.Prepend(targetProject))
        {
            var database = project.UserDatabase;
            var rows = await database.Handler.QueryAsync<(string Key, string System)>(database.Connection,
                "SELECT PRJ_Key, PRJ_SystemCoordinate FROM PROJECT WHERE PRJ_Deleted IS NULL", null, token);
            entities.AddRange(rows.Select(r => new ValidationEntity(project.Project, "PROJECT", r.Key, r.System)));
        }

        var systems = entities.Select(e => e.Context as string).Where(s => !string.IsNullOrWhiteSpace(s)).ToList();
        if (systems.Any(s => !SystemCoordinateHelper.AreCoordinateSystemsEqual(systems[0], s)))
        {
            result.Result = ValidationResult.Error;
            result.Message = $"The projects use {systems.Distinct(StringComparer.OrdinalIgnoreCase).Count()} different coordinate systems";
            result.ValidationEntities = entities;
        }

        return result;
    }
}

using Valvaria.Merger.ProjectValidation;
using Valvaria.Project.Helpers;

namespace Valvaria.Merger.ProjectValidators;

/// <summary>
/// Checks the schema versions (USRVER) of the projects: a source newer than the target cannot be
/// written into the target's schema. Projects without a recorded version are not compared.
/// </summary>
public class ProjectVersionValidator : IValidator
{
    public IEnumerable<ValidationTableModel> ValidationTableModel { get; } =
        [new ValidationTableModel("USRVER", [new ValidationColumnModel("VER_Version", false)])];

    public Task<ValidationResultData> ValidateAsync(ProjectWrapper targetProject, IReadOnlyList<ProjectWrapper> sourceProjects, CancellationToken token)
    {
        var result = new ValidationResultData(this) { ValidationTables = ValidationTableModel };
        var targetVersion = ReadVersion(targetProject);
        var entities = new List<ValidationEntity>();
        if (targetVersion is not null)
        {
            foreach (var source in sourceProjects)
            {
                token.ThrowIfCancellationRequested();
                var version = ReadVersion(source);
                if (version is not null && CompareVersions(version, targetVersion) > 0)
                {
                    entities.Add(new ValidationEntity(source.Project, "USRVER", version, targetVersion));
                }
            }
        }

        if (entities.Count > 0)
        {
            result.Result = ValidationResult.Error;
            result.Message = $"{entities.Count} source project(s) have a newer database version than the target ({targetVersion})";
            result.ValidationEntities = entities;
        }

        return Task.FromResult(result);
    }

    private static string? ReadVersion(ProjectWrapper project) =>
        project.UserDatabase.Handler.GetSchemaVersion(project.UserDatabase.Connection);

    /// <summary>
    /// Dotted numbers compare by number (9.10 after 9.9); other texts compare ordinally.
    /// </summary>
    internal static int CompareVersions(string first, string second) =>
        Version.TryParse(first.Trim(), out var a) && Version.TryParse(second.Trim(), out var b)
            ? a.CompareTo(b)
            : string.CompareOrdinal(first.Trim(), second.Trim());
}

/*
 * Links conflict items to configured projects by comparing each item's project name with a
 * project's user-database short name, ignoring case. A project matches when its short name
 * contains the item's name.
 */
using Valvaria.Merger.ProjectValidationSolving.Common;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;
using Valvaria.Project;

namespace Valvaria.Merger.ProjectValidationSolving.Services;

public class ProjectProviderService : IProjectProviderService
{
    /// <summary>
    /// The result is lazy, and it holds projects whose short name contains any item's project name.
    /// For example, short name "NorthDistrict" matches item name "north".
    /// </summary>
    public IEnumerable<IValvariaProject> GetRelevantProjects(ValidationConflict validationConflict, SolvingContext solvingContext)
    {
        IEnumerable<string> projectNames = validationConflict.Conflict.ConflictItems.Select(i => i.GetProjectName());
        return solvingContext.Configuration.GetAllProjects()
            .Where(p => projectNames.Any(pn => IsProjectNameMatching(p, pn)));
    }

    /// <summary>
    /// For a null or empty name the fallback never matches, so the result is null unless some short
    /// name equals that name exactly.
    /// </summary>
    public IValvariaProject? GetItemProject(ConflictItem item, IEnumerable<IValvariaProject> projects)
    {
        string? projectName = item.GetProjectName();

        // An exact short name wins; otherwise the first project whose short name contains it.
        return projects.FirstOrDefault(p => string.Equals(p.UserDatabase.Address.ShortName, projectName, StringComparison.OrdinalIgnoreCase))
               ?? projects.FirstOrDefault(p => IsProjectNameMatching(p, projectName));
    }

    public bool IsItemMatchingProject(ConflictItem item, IValvariaProject project)
    {
        return IsProjectNameMatching(project, item.GetProjectName());
    }

    /// <summary>
    /// Rejecting null or empty names matters, because Contains with an empty string would match
    /// every project.
    /// </summary>
    private bool IsProjectNameMatching(IValvariaProject project, string? projectName)
    {
        return !string.IsNullOrEmpty(projectName) && project.UserDatabase.Address.ShortName.Contains(projectName, StringComparison.OrdinalIgnoreCase);
    }
}

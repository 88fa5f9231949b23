/*
 * Contract for choosing the projects relevant to a validation conflict and for matching single
 * conflict items to those projects.
 */
using Valvaria.Merger.ProjectValidationSolving.Models;

namespace Valvaria.Merger.ProjectValidationSolving.Interfaces;

public interface IProjectProviderService
{
    IEnumerable<Valvaria.Project.IValvariaProject> GetRelevantProjects(ValidationConflict validationConflict, SolvingContext solvingContext);
    /// <summary>
    /// The nullable return lets an item match none of the given projects.
    /// </summary>
    Valvaria.Project.IValvariaProject? GetItemProject(ConflictItem item, IEnumerable<Valvaria.Project.IValvariaProject> projects);
    bool IsItemMatchingProject(ConflictItem item, Valvaria.Project.IValvariaProject project);
}

/*
 * Holds what one merge run needs: destination settings, options, the target and source projects
 * and the log context, all fixed at construction. Three settable slots (temporary project
 * provider, new project instance, catalog and template ids) stay null until code assigns them
 * later. Derived flags combine the destination kind with the efficiency mode. GetAllProjects fixes
 * the project order whose positions GetProjectTargetOrder reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valvaria.Project;
using Valvaria.Project.Connection;
using Valvaria.Merger.Logging;

namespace Valvaria.Merger.Configuration;

public class MergerConfiguration
{
    /// <summary>
    /// Five table names held per instance; readonly fixes only the array reference, not its
    /// elements.
    /// </summary>
    internal readonly string[] ParticipantRelationTables =
    [
        "JOBPX", "NODPX", "PROJECTPX", "SECPX", "TAPX"
    ];

    public MergerConfiguration(
        IDatabaseAddress temporaryUserDbAddress,
        NewProjectConfiguration newProject,
        MergerOptions options,
        IValvariaProject targetProject,
        IReadOnlyList<IValvariaProject> sourceProjects,
        LogContext logContext)
    {
        this.TemporaryUserDbAddress = temporaryUserDbAddress;
        this.NewProject = newProject;
        this.Options = options;
        this.SourceProjects = sourceProjects;
        this.TargetProject = targetProject;
        this.LogContext = logContext;
    }

    public IDatabaseAddress TemporaryUserDbAddress { get; }

    public IProjectProvider TemporaryProjectProvider { get; set; }

    public NewProjectConfiguration NewProject { get; }

    public MergerOptions Options { get; }

    public IReadOnlyList<IValvariaProject> SourceProjects { get; }

    public IValvariaProject TargetProject { get; }

    public IValvariaProject NewProjectInstance { get; set; }

    public LogContext LogContext { get; }
    
    public CatalogTemplateData TargetCatalogAndTemplate { get; set; }

    /// <summary>
    /// Example: ExistingProject with ClearExistingProject gives true, and ExistingProject with
    /// Default gives false. Create, CreateNew and PROJECT_DATABASE share NewProject's value 0, so
    /// they also count as a new project.
    /// </summary>
    internal bool IsDeleteAvailable => this.NewProject.Target == MergerTarget.NewProject || this.Options.Efficiency == MergerEfficiency.ClearExistingProject;

    internal bool CopyRelevantColumnsOnly => !this.IsDeleteAvailable;

    /// <summary>
    /// Example: ExistingProject with CopyDuplicatedDataOnly gives true, while NewProject with the
    /// same efficiency gives false because deletion is available there.
    /// </summary>
    internal bool CopyDuplicatedDataOnly => this.CopyRelevantColumnsOnly && this.Options.Efficiency == MergerEfficiency.CopyDuplicatedDataOnly;
    
    public IEnumerable<IValvariaProject> GetAllProjects()
    {
        // The target is yielded first, at index 0, then the sources in list order; the iterator is
        // lazy, so SourceProjects is read only when enumerated.
        yield return TargetProject;

        foreach (IValvariaProject source in SourceProjects)
        {
            yield return source;
        }
    }

    /// <summary>
    /// Prefers a case-insensitive exact match of the database short name and otherwise returns the
    /// first project whose short name contains it as a case-insensitive substring. Returns null
    /// when nothing matches.
    /// </summary>
    public int? GetProjectTargetOrder(string projectName)
    {
        // The list is built once so both searches see the same indexes, where source i reports i +
        // 1. Example: with sources North and NorthEast, "north" matches North exactly and gives 1,
        // while "east" falls to the substring search and gives 2. An empty name is contained in
        // every short name, so it returns the first project, the target at 0, unless an exact
        // match exists. A null name skips the exact pass and makes Contains throw
        // ArgumentNullException.
        var projects = GetAllProjects().Select((p, i) => new { Index = i, Project = p }).ToList();
        var project = projects.FirstOrDefault(p => string.Equals(p.Project.UserDatabase.Address.ShortName, projectName, StringComparison.InvariantCultureIgnoreCase))
                      ?? projects.FirstOrDefault(p => p.Project.UserDatabase.Address.ShortName.Contains(projectName, StringComparison.InvariantCultureIgnoreCase));

        return project?.Index;
    }
}

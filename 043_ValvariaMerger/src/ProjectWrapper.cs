/*
 * Pairs a project with open connections to its user and meta databases, each wrapped together with
 * a database model. CreateAsync opens the meta connection and then the user connection before
 * building the wrapper, and Dispose closes both.
 */
using System.Data.Common;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Project;
using Valvaria.Project.Database;

namespace Valvaria.Merger;

public class ProjectWrapper : IDisposable
{
    public ProjectWrapper(
        IValvariaProject project,
        DatabaseWrapper userDatabase,
        DatabaseWrapper metaDatabase)
    {
        Project = project;
        UserDatabase = userDatabase;
        MetaDatabase = metaDatabase;
    }

    public IValvariaProject Project { get; }
    public DatabaseWrapper UserDatabase { get; }
    public DatabaseWrapper MetaDatabase { get; }

    /// <summary>
    /// Disposes only the two connections; the project object itself is left untouched.
    /// </summary>
    public void Dispose()
    {
        UserDatabase.Connection.Dispose();
        MetaDatabase.Connection.Dispose();
    }

    // Factory method to handle connection lifecycle
    public static async Task<ProjectWrapper> CreateAsync(
        IValvariaProject project,
        CancellationToken token,
        IValvariaProject? templateProject = null)
    {
        // Open connections asynchronously
        var metaConnection = project.MetaDatabase.CreateConnection();
        var userConnection = project.UserDatabase.CreateConnection();
        
        await metaConnection.OpenAsync(token);
        await userConnection.OpenAsync(token);

        // Models come from templateProject when it is given, so the connections reach the
        // project's own databases while being described by the template's models.
        return new ProjectWrapper(
            project: project,
            userDatabase: new DatabaseWrapper(
                project.UserDatabase, 
                (templateProject ?? project).UserDatabase.Model,
                userConnection),
            metaDatabase: new DatabaseWrapper(
                project.MetaDatabase, 
                (templateProject ?? project).MetaDatabase.Model,
                metaConnection)
        );
    }
}

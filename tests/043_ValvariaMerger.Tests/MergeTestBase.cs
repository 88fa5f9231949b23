/*
 * Gives the merger tests a fresh temp folder, one SQLite project provider registered with one
 * merger, and helpers to create projects, run SQL and build merge configurations. Each project
 * lives in its own folder under the temp folder, with its database at DB/<name>.db3. CreateProject
 * writes the PROJECT row and any SECTION rows through Execute, and Execute and Query open and
 * dispose a new connection on every call. Dispose clears the SQLite connection pools before it
 * deletes the folder.
 */
using Dapper;
using Valvaria.Merger;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Project;
using Valvaria.Project.Connection;
using Valvaria.Project.VxProjectBase;
using Valvaria.Project.VxSqLite;

namespace Valvaria.Merger.Tests;

/// <summary>
/// SQLite projects in a temp folder (each in its own project folder with a DB subfolder), the
/// merger with the SQLite provider, and row helpers.
/// </summary>
public abstract class MergeTestBase : IDisposable
{
    protected readonly string Folder = Directory.CreateTempSubdirectory("merger").FullName;

    protected readonly VxProjectProvider Provider = new(new VxSqliteProjectProvider());

    protected readonly ProjectMerger Merger = new();

    protected MergeTestBase()
    {
        // The merger can open only the projects of providers added to it, so every test's merger
        // gets the SQLite provider here.
        Merger.AddProvider(Provider);
    }

    protected LocalDatabaseAddress Address(string project)
    {
        // For example, Address("A") gives Folder/A/DB/A.db3. CreateDirectory does nothing if the
        // folder already exists, so asking twice for one name returns the same path.
        var dbFolder = Path.Combine(Folder, project, "DB");
        Directory.CreateDirectory(dbFolder);
        return new LocalDatabaseAddress(DatabaseType.SQLite, Path.Combine(dbFolder, project + ".db3"));
    }

    /// <summary>
    /// A project with its PROJECT row and the given sections (key, primary key).
    /// </summary>
    protected IValvariaProject CreateProject(string name, params (string Key, Guid Id)[] sections)
    {
        var project = Provider.Create(Address(name), null);
        var projectId = Guid.NewGuid();
        Execute(project, "INSERT INTO PROJECT (PRJ_PK, PRJ_Key) VALUES (@projectId, @name)", new { projectId, name });
        foreach (var (key, id) in sections)
        {
            // Each section takes the new project's key as its project reference and the type
            // 'SEC'.
            Execute(project, "INSERT INTO SECTION (OBJ_PK, OBJ_Project_FK, OBJ_Key, OBJ_Type) VALUES (@id, @projectId, @key, 'SEC')", new { id, projectId, key });
        }

        return project;
    }

    protected static void Execute(IValvariaProject project, string sql, object? values = null)
    {
        using var connection = project.UserDatabase.CreateConnection();
        connection.Execute(sql, values);
    }

    protected static List<T> Query<T>(IValvariaProject project, string sql, object? values = null)
    {
        using var connection = project.UserDatabase.CreateConnection();
        return connection.Query<T>(sql, values).ToList();
    }

    /// <summary>
    /// The merger's working database is always Address("tmp"). For NewProject the output goes to
    /// Folder/&lt;newProject&gt;/DB/&lt;newProject&gt;.db3. For an existing project it reuses the
    /// target's own address, so the merged rows land in the target.
    /// </summary>
    protected MergerConfiguration Configuration(IValvariaProject target, IValvariaProject[] sources, MergerTarget mergerTarget, string newProject, MergerOptions? options = null) =>
        new(Address("tmp"),
            new NewProjectConfiguration(newProject, Path.Combine(Folder, newProject), mergerTarget == MergerTarget.NewProject ? Address(newProject) : target.UserDatabase.Address, mergerTarget),
            options ?? new MergerOptions(),
            target,
            sources,
            new LogContext("test"));

    public void Dispose()
    {
        // Pooled connections keep the .db3 files open, so the pools are cleared first to let the
        // recursive delete remove them.
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        Directory.Delete(Folder, true);
    }
}

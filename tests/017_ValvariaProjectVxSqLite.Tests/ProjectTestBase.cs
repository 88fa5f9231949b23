/*
 * Shared base for the SQLite provider tests. Each test class instance gets its own temporary
 * subdirectory and a provider, builds addresses inside that folder, and can insert a project row
 * with one section. Dispose releases pooled connections and then deletes the folder.
 */
using Valvaria.Project;
using Valvaria.Project.Connection;
using Valvaria.Project.VxProjectBase;
using Valvaria.Project.VxSqLite;

namespace Valvaria.Project.VxSqLite.Tests;

/// <summary>
/// A temp folder for project files, removed afterwards, and the SQLite project provider.
/// </summary>
public abstract class ProjectTestBase : IDisposable
{
    protected readonly string Folder = Directory.CreateTempSubdirectory("vxsqlite").FullName;

    protected readonly VxSqliteProjectProvider Platform = new();

    /// <summary>
    /// A new VxProjectProvider wrapping the same Platform is built on every access.
    /// </summary>
    protected VxProjectProvider Provider => new(Platform);

    protected LocalDatabaseAddress Address(string fileName) =>
        new(DatabaseType.SQLite, Path.Combine(Folder, fileName));

    protected static async Task InsertSectionAsync(IValvariaProject project, Guid projectId, Guid sectionId, string key)
    {
        using var connection = project.UserDatabase.CreateConnection();
        await connection.OpenAsync();
        // INSERT OR IGNORE lets several sections share one projectId without failing on a second
        // PROJECT insert.
        await project.UserDatabase.ExecuteAsync(connection, "INSERT OR IGNORE INTO PROJECT (PRJ_PK, PRJ_Key) VALUES (@id, 'P')", new { id = projectId });
        await project.UserDatabase.ExecuteAsync(connection,
            "INSERT INTO SECTION (OBJ_PK, OBJ_Project_FK, OBJ_Key, OBJ_Type) VALUES (@id, @project, @key, 'SEC')",
            new { id = sectionId, project = projectId, key });
    }

    public void Dispose()
    {
        // Clearing the pools first releases pooled connections that could still hold the database
        // files open, so the delete can succeed.
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        Directory.Delete(Folder, true);
    }
}

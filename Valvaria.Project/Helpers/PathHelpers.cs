using Dapper;
using Valvaria.Project.Connection;

namespace Valvaria.Project.Helpers;

public static class PathHelpers
{
    /// <summary>
    /// Name of the subfolder of a project folder that holds its database files.
    /// </summary>
    public const string DatabaseFolderName = "DB";

    /// <summary>
    /// The project's folder: for a database file, the folder holding it, or that folder's parent
    /// when it is the project's DB folder; otherwise the path stored in the PROJECT row
    /// (PRJ_Path), or null when there is none.
    /// </summary>
    public static string? GetProjectPath(IValvariaProject project)
    {
        if (project.UserDatabase.Address is LocalDatabaseAddress local)
        {
            var folder = Path.GetDirectoryName(Path.GetFullPath(local.DatabasePath));
            if (folder is not null && Path.GetFileName(folder).Equals(DatabaseFolderName, StringComparison.OrdinalIgnoreCase))
            {
                folder = Path.GetDirectoryName(folder);
            }

            return folder;
        }

        using var connection = project.UserDatabase.CreateConnection();
        return connection.QueryFirstOrDefault<string>("SELECT PRJ_Path FROM PROJECT");
    }

    /// <summary>
    /// The project's name: for a database file, the file name without its extension (a project's
    /// database is named after it, ProjectName\DB\ProjectName.db3); otherwise the database's short
    /// name, e.g. the server database name.
    /// </summary>
    public static string GetProjectName(IValvariaProject project)
    {
        var address = project.UserDatabase.Address;
        return address is LocalDatabaseAddress local
            ? Path.GetFileNameWithoutExtension(local.DatabasePath)
            : address.ShortName;
    }
}

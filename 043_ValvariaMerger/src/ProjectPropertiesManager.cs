/*
 * Rewrites the PROJECT table in a project's user database so it carries the new project's name,
 * meta database type and meta database location, and optionally its path. The first row returned
 * by SELECT * is read (First throws when the table is empty), changed in memory, and written back.
 * The UPDATE lists every public instance property of PROJECT as a column paired with a parameter
 * of the same name and has no WHERE clause, so the same values are set on every row. The project
 * name and database type are always overwritten; the meta location and the path change only in the
 * cases handled below.
 */
using System.ComponentModel;
using System.Reflection;
using Valvaria.Project;
using Valvaria.Project.Connection;
using Valvaria.Project.EntityFrameworkModel.UserDb.Entities;
using Valvaria.Merger.Configuration;

namespace Valvaria.Merger;

internal class ProjectPropertiesManager
{
    public static async Task UpdateProjectAsync(IValvariaProject project, NewProjectConfiguration configuration,
        CancellationToken token)
    {
        using (var connection = project.UserDatabase.CreateConnection())
        {
            await connection.OpenAsync();
            var projectRecord = (await project.UserDatabase.QueryAsync<PROJECT>(connection,
                    "SELECT * FROM [PROJECT]", token: token))
                .First();
            projectRecord.PRJ_Key = configuration.Name;
            // An unmapped database type throws here, before anything is written.
            projectRecord.PRJ_MetaDatabaseType = GetProjectTableDbTypeString(configuration.UserDbAddress.Type);
            var metadatabaseAdress = configuration.UserDbAddress.GetMetaDatabasePath();
            // If the meta address matches none of these cases, the stored meta server and database
            // keep their old values.
            switch (metadatabaseAdress)
            {
                case LocalDatabaseAddress localDbAddress:
                    // Example: a database path dir/meta.db is stored as dir and meta.db.
                    projectRecord.PRJ_MetaServerOrPath = Path.GetDirectoryName(localDbAddress.DatabasePath);
                    projectRecord.PRJ_MetaDatabase = Path.GetFileName(localDbAddress.DatabasePath);
                    break;
                case IRemoteAddress remoteDbAddress:
                    projectRecord.PRJ_MetaServerOrPath = remoteDbAddress.ServerAndServiceName;
                    projectRecord.PRJ_MetaDatabase = remoteDbAddress.DatabaseName;
                    break;
                case InMemoryDatabaseAddress inMemoryDbAddress:
                    projectRecord.PRJ_MetaServerOrPath = inMemoryDbAddress.ShortName;
                    projectRecord.PRJ_MetaDatabase = inMemoryDbAddress.DatabasePath;
                    break;
            }

            // The stored path changes only when saving is requested and a non-empty path is given;
            // otherwise it keeps its old value.
            if (configuration.SavePath && !String.IsNullOrEmpty(configuration.Path))
            {
                projectRecord.PRJ_Path = configuration.Path;
            }

            // Example: properties PRJ_Key and PRJ_Path give "PRJ_Key=@PRJ_Key,PRJ_Path=@PRJ_Path".
            var properties = typeof(PROJECT)
                .GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Select(p => p.Name + "=@" + p.Name);
            await project.UserDatabase.ExecuteAsync(connection, @"UPDATE PROJECT SET " +
                                                                string.Join(",", properties), projectRecord,
                token);
        }
    }

    /// <summary>
    /// Any DatabaseType other than these three throws InvalidEnumArgumentException.
    /// </summary>
    private static string GetProjectTableDbTypeString(
        DatabaseType
            type)
    {
        switch (type)
        {
            case DatabaseType.SQLite:
                return "SQLITE";
            case DatabaseType.LocalMS:
                return "SQLCE";
            case DatabaseType.RemoteMS:
                return "MSSQL";
            default:
                throw new InvalidEnumArgumentException();
        }
    }
}

using System.Data.Common;
using Dapper;

namespace Valvaria.Project.Helpers;

public static class ProjectVersionHelpers
{
    /// <summary>
    /// The newest version row of the user database wins.
    /// </summary>
    private const string SchemaVersionSql =
        "SELECT VER_Version FROM USRVER WHERE VER_Version IS NOT NULL ORDER BY VER_Date DESC, VER_Update DESC";

    /// <summary>
    /// The schema version the user database records in USRVER; null when the database has no such
    /// table or row.
    /// </summary>
    public static string? GetSchemaVersion(this IDatabaseHandler database, DbConnection connection) =>
        database.Model.Tables.Any(t => t.Name.Equals("USRVER", StringComparison.OrdinalIgnoreCase))
            ? connection.QueryFirstOrDefault<string>(SchemaVersionSql)
            : null;
}

namespace CalveFen.Api.FeatureInterfaces.Types;

public static class TypesExtensions
{
    /// <summary>
    /// Gets the database file path if the database type is SQLite.
    /// </summary>
    /// <param name="dbConnectionInfo">The database connection information.</param>
    /// <returns>The database file path if SQLite; otherwise, null.</returns>
    public static string GetDbFilePath(this DataConnectionInfo dbConnectionInfo)
    {
        // Null input and every non-SQLite type both return null, so callers cannot tell them
        // apart.
        if (dbConnectionInfo is not null && dbConnectionInfo.DatabaseType == DatabaseType.SQLite)
        {
            // For SQLite, Datasource is treated as the folder and DatabaseName as the file; with
            // no name, Datasource alone is taken as the full path.
            return string.IsNullOrWhiteSpace(dbConnectionInfo.DatabaseName)
                ? dbConnectionInfo.Datasource
                : Path.Combine(dbConnectionInfo.Datasource, dbConnectionInfo.DatabaseName);
        }
        else
        {
            return null;
        }
    }
}

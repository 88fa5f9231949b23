namespace Valvaria.Project.Connection;

/// <summary>
/// Kind of database behind an address. One declaration for every spelling the callers use; the
/// numbers stay fixed because they are stored and compared (callers order local kinds before
/// remote ones).
/// </summary>
public enum DatabaseType
{
    /// <summary>SQLite file or in-memory database (the VxSqLite project format).</summary>
    SQLite = 0,
    Sqlite = SQLite,
    SQLITE = SQLite,
    VxSqLite = SQLite,

    /// <summary>Local SQL Server Compact file.</summary>
    LocalMS = 1,

    /// <summary>SQL Server reached over the network.</summary>
    RemoteMS = 2,
    MSSQL = RemoteMS,
    MSSql = RemoteMS,
    MsSql = RemoteMS,
    Sql = RemoteMS,
    SqlServer = RemoteMS,
    VxSql64 = RemoteMS,

    /// <summary>SQL Server 2008 compatible dialect, as reported by a platform provider.</summary>
    Sql2008 = 3,
}

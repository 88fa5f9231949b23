/*
 * Names a database on a SQL Server instance by server, optional service and database name, with
 * credentials; it serves as its own meta database and adds no collation to text comparisons.
 */
namespace Valvaria.Project.Connection;

/// <summary>
/// A database on a SQL Server instance ("server\service").
/// </summary>
public class RemoteDatabaseAddress : IRemoteAddress
{
    public DatabaseType Type { get; set; } = DatabaseType.SqlServer;

    public string ServerName { get; set; } = "";

    public string ServiceName { get; set; } = "";

    public string DatabaseName { get; set; } = "";

    public string Username { get; set; } = "";

    public string Password { get; set; } = "";

    /// <summary>
    /// For example, server "srv" with service "inst" gives "srv\inst", and an empty service gives
    /// "srv" alone.
    /// </summary>
    public string ServerAndServiceName =>
        string.IsNullOrEmpty(ServiceName) ? ServerName : $"{ServerName}\\{ServiceName}";

    public string ShortName => DatabaseName;

    public string FullName => $"{ServerAndServiceName}/{DatabaseName}";

    /// <summary>
    /// The service name and credentials are not checked; only the server and database must be
    /// non-blank.
    /// </summary>
    public bool IsValid => !string.IsNullOrWhiteSpace(ServerName) && !string.IsNullOrWhiteSpace(DatabaseName);

    public string CaseInsensitiveExpression => "";

    public IDatabaseAddress GetMetaDatabasePath() => this;

    public override string ToString() => FullName;
}

using System.Data.Common;

namespace Valvaria.Project.Connection;

/// <summary>
/// A SQLite database that lives in memory. It exists only while its connection is open, so the
/// address keeps the one connection that holds it.
/// </summary>
public class InMemoryDatabaseAddress(string name) : IDatabaseAddress
{
    private readonly object _lock = new();
    private DbConnection? _connection;

    public DatabaseType Type => DatabaseType.SQLite;

    public string ShortName { get; } = name;

    public string FullName => ":memory:" + ShortName;

    public string DatabasePath => ":memory:";

    public bool IsValid => true;

    public string CaseInsensitiveExpression => " COLLATE NOCASE";

    public IDatabaseAddress GetMetaDatabasePath() => this;

    /// <summary>
    /// Returns the connection of this address, creating it on first use.
    /// </summary>
    public DbConnection GetOrAddConnection(Func<DbConnection> createConnection)
    {
        lock (_lock)
        {
            return _connection ??= createConnection();
        }
    }

    /// <summary>
    /// Forgets the connection, so the next use starts an empty database.
    /// </summary>
    public void RemoveConnection()
    {
        lock (_lock)
        {
            _connection = null;
        }
    }

    public override string ToString() => FullName;
}

/*
 * Describes a database file by its path and kind, and serves as its own meta database; IsValid
 * only checks that a path is given.
 */
namespace Valvaria.Project.Connection;

/// <summary>
/// A database file on a local disk.
/// </summary>
public class LocalDatabaseAddress(DatabaseType type, string databasePath) : IDatabaseAddress
{
    public DatabaseType Type { get; } = type;

    public string DatabasePath { get; } = databasePath;

    public string ShortName => Path.GetFileName(DatabasePath);

    public string FullName => Path.GetFullPath(DatabasePath);

    public bool IsValid => !string.IsNullOrWhiteSpace(DatabasePath);

    /// <summary>
    /// Only SQLite appends a NOCASE collation; LocalMS and the other kinds get an empty string.
    /// </summary>
    public string CaseInsensitiveExpression => Type == DatabaseType.SQLite ? " COLLATE NOCASE" : "";

    public IDatabaseAddress GetMetaDatabasePath() => this;

    public override string ToString() => FullName;
}

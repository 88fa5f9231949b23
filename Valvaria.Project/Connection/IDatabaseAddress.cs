namespace Valvaria.Project.Connection;

/// <summary>
/// Where a project database lives; providers pick themselves by the kind of address.
/// </summary>
public interface IDatabaseAddress
{
    DatabaseType Type { get; }

    /// <summary>Short name for logs and messages, e.g. the file name.</summary>
    string ShortName { get; }

    /// <summary>Full location, e.g. the full file path.</summary>
    string FullName { get; }

    bool IsValid { get; }

    /// <summary>
    /// SQL appended to a text comparison so it ignores case on this kind of database.
    /// </summary>
    string CaseInsensitiveExpression { get; }

    /// <summary>
    /// Address of the meta database; a project keeps its user and meta tables in one database.
    /// </summary>
    IDatabaseAddress GetMetaDatabasePath();
}

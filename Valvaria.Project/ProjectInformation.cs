using Valvaria.Project.Database;

namespace Valvaria.Project;

/// <summary>
/// Names of an opened project for display and logs, with its type, schema version, counts and
/// size as display texts.
/// </summary>
public class ProjectInformation(string shortName, string fullName)
{
    /// <summary>The user database's short name, e.g. its file name.</summary>
    public string ShortName { get; } = shortName;

    /// <summary>The user database's full location.</summary>
    public string FullName { get; } = fullName;

    /// <summary>The name of the platform the project is kept on.</summary>
    public string? ProjectType { get; init; }

    /// <summary>The version recorded in the user database's USRVER table.</summary>
    public string? SchemaVersion { get; init; }

    /// <summary>SECTION rows of type SEC.</summary>
    public string? SectionsCount { get; init; }

    /// <summary>SECTION rows of type LAT.</summary>
    public string? LateralsCount { get; init; }

    /// <summary>NODE rows.</summary>
    public string? NodesCount { get; init; }

    /// <summary>Rows of all user and meta tables.</summary>
    public string? TotalRecordsCount { get; init; }

    /// <summary>Size of the database, e.g. "1.5 MB"; null where the platform cannot tell.</summary>
    public string? DatabaseSize { get; init; }

    public IReadOnlyList<TableRecordCountInfo> UserDatabaseRecordCounts { get; init; } = [];

    public IReadOnlyList<TableRecordCountInfo> MetaDatabaseRecordCounts { get; init; } = [];

    public override string ToString() => ShortName;
}

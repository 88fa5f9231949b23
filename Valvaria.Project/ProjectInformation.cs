namespace Valvaria.Project;

/// <summary>
/// Names of an opened project for display and logs.
/// </summary>
public class ProjectInformation(string shortName, string fullName)
{
    /// <summary>The user database's short name, e.g. its file name.</summary>
    public string ShortName { get; } = shortName;

    /// <summary>The user database's full location.</summary>
    public string FullName { get; } = fullName;

    public override string ToString() => ShortName;
}

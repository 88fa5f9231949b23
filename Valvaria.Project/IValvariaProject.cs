using Valvaria.Project.Model;

namespace Valvaria.Project;

/// <summary>
/// An opened project: its user and meta databases.
/// </summary>
public interface IValvariaProject
{
    IDatabaseHandler UserDatabase { get; }

    IDatabaseHandler MetaDatabase { get; }

    /// <summary>
    /// True for the scratch database of a merge, whose tables carry the order and modified columns.
    /// </summary>
    bool IsTemporary { get; }

    /// <summary>
    /// The inspection filter chosen for this project; the merge copies only the inspections it
    /// selects.
    /// </summary>
    InspectionsFilteringModel InspectionsFiltering { get; }

    ProjectInformation GetProjectInformation();
}

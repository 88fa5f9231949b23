namespace Valvaria.Merger.Configuration;

/// <summary>
/// NewProject makes deletion available regardless of the efficiency mode.
/// </summary>
public enum MergerTarget
{
    NewProject = 0,
    Create = NewProject,
    CreateNew = NewProject,
    /// <summary>The merge writes into the chosen project database (040's create-new target).</summary>
    PROJECT_DATABASE = NewProject,
    ExistingProject = 1,
    UpdateTarget = ExistingProject,
}

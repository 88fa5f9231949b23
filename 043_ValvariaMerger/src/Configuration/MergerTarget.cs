namespace Valvaria.Merger.Configuration;

/// <summary>
/// NewProject makes deletion available regardless of the efficiency mode.
/// </summary>
public enum MergerTarget
{
    NewProject = 0,
    Create = NewProject,
    CreateNew = NewProject,
    ExistingProject = 1,
    UpdateTarget = ExistingProject,
    PROJECT_DATABASE = ExistingProject,
}

namespace Valvaria.Merger.Configuration;

/// <summary>
/// NewProject makes deletion available regardless of the efficiency mode.
/// </summary>
public enum MergerTarget
{
    NewProject = 0,
    ExistingProject = 1,
}

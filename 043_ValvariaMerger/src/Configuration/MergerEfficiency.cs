namespace Valvaria.Merger.Configuration;

/// <summary>
/// Numeric values are set explicitly, so keep them stable.
/// </summary>
public enum MergerEfficiency
{
    ClearExistingProject = 0,

    Default = 1,

    /// <summary>
    /// Takes effect only when deleting is unavailable; see MergerConfiguration.
    /// </summary>
    CopyDuplicatedDataOnly = 2,

    AutomaticMerge = 3,
}

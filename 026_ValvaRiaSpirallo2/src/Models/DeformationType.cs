namespace ValvaRia.Spirallo2.Models;

/// <summary>
/// Type of deformation for filter transitions
/// </summary>
public enum DeformationType
{
    /// <summary>
    /// Shape of the transition a filter applies between values.
    /// </summary>
    Smooth,
    Sharp,
    Random
}

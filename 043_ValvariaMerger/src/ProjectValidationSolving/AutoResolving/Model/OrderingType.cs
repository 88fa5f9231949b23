namespace Valvaria.Merger.ProjectValidationSolving.AutoResolving.Model;

/// <summary>
/// Specifies the types of ordering.
/// </summary>
public enum OrderingType
{
    /// <summary>
    /// Indicates the ordering in ascending order, for example A, B, Z.
    /// </summary>
    Ascending = 0,
    
    /// <summary>
    /// Indicates the ordering in descending order, for example Z, B, A.
    /// </summary>
    Descending = 1
}

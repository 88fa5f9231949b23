namespace Valvaria.Merger.ProjectValidationSolving.Models;

/// <summary>
/// Interface for conflicts as an extension of the base <see cref="Conflict"/> object.
/// Used to handle project and conflict specific metadata for solving the conflict.
/// </summary>
public interface IValidationConflict
{
    /// <summary>
    /// Base conflict item.
    /// </summary>
    Conflict Conflict { get; set; }
    /// <summary>
    /// Conflict solving type.
    /// </summary>
    IEnumerable<SolvingType> ConflictSolvingTypes { get; set; }
}

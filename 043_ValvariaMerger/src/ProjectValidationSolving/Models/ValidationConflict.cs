/*
 * A conflict together with the solving types that may be applied to it.
 */
namespace Valvaria.Merger.ProjectValidationSolving.Models;



public class ValidationConflict : IValidationConflict
{
    public Conflict Conflict { get; set; }

    public IEnumerable<SolvingType> ConflictSolvingTypes { get; set; }
}

/*
 * A conflict with its applicable solving types, the chosen resolution type, and an optional
 * selected item index that is null when unset.
 */
using Valvaria.Merger.ProjectMergeConflict;

namespace Valvaria.Merger.ProjectValidationSolving.Models;

public class ValidationResolution : IValidationConflict
{
    public Conflict Conflict { get; set; }

    public int? SelectedItemIndex { get; set; }

    public ResolutionType ResolutionType { get; set; }

    public IEnumerable<SolvingType> ConflictSolvingTypes { get; set; }
}

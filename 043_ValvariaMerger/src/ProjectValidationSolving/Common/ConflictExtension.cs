/*
 * Extension helpers that compare validation conflicts with resolutions. A conflict's key is read
 * from its first row through ConflictItemExtension and TableKeyMapping, solving types match when
 * the two lists overlap, and a resolution counts as valid once it has both a conflict and a
 * selected index.
 */
using Valvaria.Merger.ProjectValidationSolving.Models;

namespace Valvaria.Merger.ProjectValidationSolving.Common;

public static class ConflictExtension
{
    public static string? GetConflictKeyValue(this Conflict? conflict)
    {
        if (conflict is null)
        {
            return null;
        }

        var source = conflict.ConflictItems;
        if (source == null)
            return null;

        // Only the first row's key is used; the other rows are ignored.
        var firstConflictItem = source.FirstOrDefault();
        return firstConflictItem is null
            ? null
            : firstConflictItem.GetConflictKeyValue(conflict.TableName);
    }

    public static bool HasMatchingSolvingType(this IValidationConflict conflict, IValidationConflict resolution)
    {
        // True when any solving type of this conflict also appears in the resolution's list; a
        // null list on either side gives false.
        return conflict.ConflictSolvingTypes?.Any(n => IsSolvingTypeIncluded(resolution, n)) == true;
    }

    public static bool IsSolvingTypeIncluded(this IValidationConflict conflict, SolvingType? solverType)
    {
        return solverType is not null 
               && conflict.ConflictSolvingTypes?.Any(n => n == solverType) == true; 
    }
    
    public static bool HasMatchingConflictKey(this IValidationConflict conflict, IValidationConflict resolution)
    {
        // If only one side has a conflict, the other key is null and the result is false; two
        // present conflicts with null keys also give false. Keys are compared ignoring case.
        if (conflict.Conflict is not null || resolution.Conflict is not null)
        {
            return (conflict.Conflict?.GetConflictKeyValue()?.Equals(resolution.Conflict?.GetConflictKeyValue(), StringComparison.InvariantCultureIgnoreCase) ?? false);
        }

        // Two absent conflicts count as matching.
        return true;
    }

    public static bool IsValidResolution(this ValidationResolution? resolution)
    {
        return resolution?.Conflict is not null && resolution.SelectedItemIndex is not null;
    }
}

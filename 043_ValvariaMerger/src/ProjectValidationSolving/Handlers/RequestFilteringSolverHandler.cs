/*
 * Chain step that trims the request conflicts: conflicts whose solving type and conflict key
 * already have a valid resolution are dropped, and inside each remaining conflict the items
 * resolved by primary key substitution are removed. Entries that are null or have no Conflict are
 * dropped first. Surviving conflicts are changed in place, since their ConflictItems lists are
 * replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Merger.ProjectValidationSolving.Common;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;
using ConflictItem = Valvaria.Merger.ProjectValidationSolving.Models.ConflictItem;

namespace Valvaria.Merger.ProjectValidationSolving.Handlers;

public class RequestFilteringSolverHandler(ValidationSolverHandler? successor = null) : ValidationSolverHandler(successor)
{
    protected override Task HandleInternalAsync(SolvingContext solvingContext, CancellationToken cancellationToken)
    {
        solvingContext.RequestConflicts = GetFiltered(solvingContext.RequestConflicts, solvingContext.ValidationResolutions);

        return Task.CompletedTask;
    }

    /// <summary>
    /// Validation conflicts for what resolutions have been chosen will be removed from given collections.
    /// Conflict items resolved by primary key substitution will be removed from given collections.
    /// </summary>
    public List<ValidationConflict> GetFiltered(IEnumerable<ValidationConflict>? validationConflicts, IEnumerable<ValidationResolution>? resolutions)
    {
        // A null input yields an empty list; a null or empty resolution set skips the resolution
        // filter and keeps every non-null conflict.
        validationConflicts ??= [];

        IEnumerable<ValidationConflict> filteredConflicts = validationConflicts.Where(vc => vc?.Conflict != null);

        if (resolutions?.Any() is true)
        {
            filteredConflicts = filteredConflicts.Where(vc => !IsConflictResolved(vc, resolutions));
        }

        // This projection assigns to vc.Conflict.ConflictItems, so the caller's conflict objects
        // are modified rather than copied.
        return filteredConflicts.Select(vc =>
        {
            vc.Conflict.ConflictItems = GetFilteredConflictItems(vc.Conflict);

            return vc;
        }).ToList();
    }

    private List<ConflictItem> GetFilteredConflictItems(Conflict conflict)
    {
        ArgumentNullException.ThrowIfNull(conflict);

        return conflict.ConflictItems
            .Where(i => i.ResolutionType != ItemResolutionType.PrimaryKeySubstitution)
            .ToList();
    }

    private bool IsConflictResolved(ValidationConflict validationConflict, IEnumerable<ValidationResolution> resolutions)
    {
        ArgumentNullException.ThrowIfNull(validationConflict);
        ArgumentNullException.ThrowIfNull(resolutions);

        // A resolution counts only if IsValidResolution holds and it matches both the solving type
        // and the conflict key; matching only one of the two keeps the conflict.
        return resolutions
            .Where(r => r.IsValidResolution())
            .Any(resolution => validationConflict.HasMatchingSolvingType(resolution) && validationConflict.HasMatchingConflictKey(resolution));
    }
}

/*
 * Builds at most one conflict from a validation result when projects disagree on their system
 * coordinate. Each validation entity becomes a conflict item with three properties. Only the
 * coordinate is flagged as conflicting, while the key and short name identify the source. A
 * conflict is produced only when there are at least two items and at least two distinct coordinate
 * values; otherwise the method logs a warning and returns null. All work is synchronous, and the
 * result is wrapped in a completed task.
 */
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;

namespace Valvaria.Merger.ProjectValidationSolving.Solvers;

public class ProjectSystemCoordinateValidationConflictProvider : IValidationConflictProvider
{
    /// <summary>
    /// This type is also the single solving type attached to the produced conflict.
    /// </summary>
    public SolvingType SupportedSolvingType => SolvingType.ProjectSystemCoordinate;

    public Task<List<ValidationConflict>?> GetConflictsAsync(MergerConfiguration configuration, ValidationResultData? validationResult, Logger? logger, CancellationToken cancellationToken = default)
    {
        if (validationResult == null)
        {
            logger?.Warn("ProjectSystemCoordinateValidationSolver: Could not prepare conflict models");
            return Task.FromResult<List<ValidationConflict>?>(null);
        }

        // A null here means one of the checks in PrepareConflictModel failed and has already been
        // logged.
        Conflict? conflict = PrepareConflictModel(validationResult, logger);

        if (conflict == null)
        {
            logger?.Warn("ProjectSystemCoordinateValidationSolver: Conflict is null");
            return Task.FromResult<List<ValidationConflict>?>(null);
        }

        var validationConflict = new ValidationConflict
        {
            Conflict = conflict,
            ConflictSolvingTypes = [SupportedSolvingType]
        };
        return Task.FromResult<List<ValidationConflict>?>([validationConflict]);
    }

    private Conflict? PrepareConflictModel(ValidationResultData? validationResult, Logger? logger)
    {
        if (validationResult?.ValidationEntities == null)
        {
            logger?.Warn("ProjectSystemCoordinateValidationSolver: Validation result is null");
            return null;
        }

        var conflictItems = validationResult.ValidationEntities.Select(e => GetConflictItem(e)).ToList();
        // Fewer than two items cannot disagree, so no conflict is built.
        if (conflictItems.Count < 2)
        {
            logger?.Warn("ProjectSystemCoordinateValidationSolver: Conflict items count is less than 2");
            return null;
        }

        // Only flagged values are compared. For example, coordinates "A" and "A" give one distinct
        // value and no conflict, while "A" and "B" give two; a null coordinate counts as its own
        // value.
        bool uniqueValues = conflictItems
                .SelectMany(ci => ci.Where(cp => cp.IsConflict).Select(cp => cp.PropertyValue))
                .Distinct()
                .Count() >= 2;

        if (!uniqueValues)
        {
            logger?.Warn("ProjectSystemCoordinateValidationSolver: Conflict values are less than 2");
            return null;
        }

        return new Conflict
        {
            TableName = validationResult.ValidationEntities.FirstOrDefault()?.TableName,
            ConflictItems = conflictItems,
        };
    }

    private ConflictItem? GetConflictItem(ValidationEntity validationEntity)
    {
        if (validationEntity == null)
        {
            return null;
        }

        // A Context that is not a string gives a null coordinate value, and EntityKey is treated
        // the same way below.
        var prjSystemCoordinate = validationEntity.Context as string;
        return new ConflictItem([
            new ConflictProperty
            {
                PropertyName = "PRJ_SystemCoordinate",
                PropertyValue = prjSystemCoordinate,
                IsConflict = true,
            },
            new ConflictProperty
            {
                PropertyName = "PRJ_Key",
                PropertyValue = validationEntity.EntityKey as string,
                IsConflict = false,
            },
            new ConflictProperty
            {
                PropertyName = "ShortName",
                PropertyValue = validationEntity.Project.UserDatabase.Address.ShortName,
                IsConflict = false,
            }
        ]);
    }
}

/*
 * Turns failed inspection-reference validation results into conflict models that a solver of the
 * matching solving type can handle. Error results are filtered to entities carrying an
 * inspection-reference context and a Guid key, then grouped by the context's primary key. Each
 * group becomes one conflict with one item per entity. A group is kept only when its items point
 * to at least two different foreign keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectValidation;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;
using Valvaria.Merger.ProjectValidators;
namespace Valvaria.Merger.ProjectValidationSolving.Solvers;

public class SectionNodeInspectionReferenceValidationConflictProvider : IValidationConflictProvider
{
    public SolvingType SupportedSolvingType => SolvingType.SectionNodeInspectionReference;
    /// <summary>
    /// The configuration is only null-checked here. Both the no-input case and the nothing-found
    /// case return null rather than an empty list.
    /// </summary>
    public Task<List<ValidationConflict>?> GetConflictsAsync(MergerConfiguration configuration, ValidationResultData? validationResult, Logger? logger, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(configuration);
        if (validationResult is null)
        {
            logger?.Warn($"SectionNodeInspectionReferenceValidationConflictProvider: Validation result is null");
            return Task.FromResult<List<ValidationConflict>?>(null);
        }
        var conflicts = GetConflicts(validationResult, logger);
        // An empty list is turned into null as well, so callers only need to test for null.
        if (conflicts is null || !conflicts.Any())
        {
            logger?.Warn($"SectionNodeInspectionReferenceValidationConflictProvider: Could not prepare conflict models");
            return Task.FromResult<List<ValidationConflict>?>(null);
        }
        // Each conflict is offered with this provider's own solving type only.
        return Task.FromResult<List<ValidationConflict>?>(conflicts.Select(c => new ValidationConflict
        {
            Conflict = c,
            ConflictSolvingTypes = [this.SupportedSolvingType]
        }).ToList());
    }

    private List<Conflict> GetConflicts(ValidationResultData validationResult, Logger? logger)
    {
        // Only Error results count. Entities with another context type or a non-Guid EntityKey are
        // dropped before the cast in GroupBy, so that cast cannot fail.
        return (validationResult.GetValidationResults()?.Where(r => r.Result == ValidationResult.Error)
            .SelectMany(r => r.ValidationEntities.Where(v => v.Context is SectionNodeInspectionReferenceValidator.InspectionReferenceValidationContext && v.EntityKey is Guid))
            .GroupBy(e => ((SectionNodeInspectionReferenceValidator.InspectionReferenceValidationContext)e.Context!).PrimaryKey)
            .Select(g => GetConflict(g, logger)))
            .OfType<Conflict>()
            .ToList();
    }

    private Conflict? GetConflict(IEnumerable<ValidationEntity> groupEntities, Logger? logger)
    {
        // The table name comes from the first entity in the group that has a non-empty one. It
        // stays null if none do.
        string? tableName = groupEntities.FirstOrDefault(v => !string.IsNullOrEmpty(v.TableName))?.TableName;
        var conflictItems = groupEntities.Select(GetConflictItem).OfType<ConflictItem>().ToList();
        // OBJ_PK is the only property flagged as a conflict, so this counts distinct foreign keys
        // in the group. For example, foreign keys A, A give 1 and the group is discarded, while A,
        // B give 2 and it is kept.
        bool anySamePropertyConflict = conflictItems
            .SelectMany(ci => ci.Where(cp => cp.IsConflict).Select(cp => cp.PropertyValue))
            .Distinct()
            .Count() < 2;
        if (anySamePropertyConflict)
        {
            logger?.Warn("SectionNodeInspectionReferenceValidationConflictProvider: Conflict values are less than 2");
            return null;
        }
        if (conflictItems.Count < 2)
        {
            logger?.Warn("SectionNodeInspectionReferenceValidationConflictProvider: Conflict items are less than 2");
            return null;
        }
        return new Conflict { TableName = tableName, ConflictItems = conflictItems };
    }

    private ConflictItem? GetConflictItem(ValidationEntity? validationEntity)
    {
        // Entities without the expected context yield null, which the caller removes with OfType.
        if (validationEntity?.Context is not SectionNodeInspectionReferenceValidator.InspectionReferenceValidationContext context) return null;
        return new ConflictItem(
        [
            new ConflictProperty() { PropertyName = "ShortName", PropertyValue = validationEntity!.Project.UserDatabase.Address.ShortName, IsConflict = false },
            new ConflictProperty() { PropertyName = "INS_PK", PropertyValue = context.PrimaryKey.ToString(), IsConflict = false },
            new ConflictProperty() { PropertyName = "INS_Key", PropertyValue = context.Key, IsConflict = false },
            new ConflictProperty() { PropertyName = "OBJ_Key", PropertyValue = context.ParentKey, IsConflict = false },
            new ConflictProperty() { PropertyName = "OBJ_PK", PropertyValue = context.ForeignKey.ToString(), IsConflict = true },
        ]);
    }
}

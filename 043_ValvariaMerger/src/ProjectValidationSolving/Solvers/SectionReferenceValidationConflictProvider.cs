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

namespace Valvaria.Merger.ProjectValidationSolving.Solvers;

/// <summary>
/// Provides validation conflict information for section node reference mismatches.
/// </summary>
public class SectionReferenceValidationConflictProvider
    : IValidationConflictProvider
{
    /// <summary>
    /// Gets the specific solving type supported by this provider.
    /// Implementations should return the concrete <see cref="SolvingType"/>
    /// that they handle.
    /// </summary>
    public SolvingType SupportedSolvingType => SolvingType.SectionReference;

    /// <summary>
    /// Asynchronously retrieves validation conflicts based on the provided merger configuration
    /// and validation results.
    /// </summary>
    /// <remarks>This method is typically used to identify and summarize validation errors that require
    /// resolution before proceeding. The returned list contains information about each conflict that needs
    /// attention.</remarks>
    /// <param name="configuration">An object containing the configuration settings that determine how validation conflicts are detected and
    /// resolved.</param>
    /// <param name="validationResult">An object representing the results of a merge validation, including any validation errors encountered.</param>
    /// <param name="logger">An optional logger used to report why no conflicts could be prepared.</param>
    /// <param name="cancellationToken">A token that can be used to cancel the asynchronous operation.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains a list of <see
    /// cref="ValidationConflict"/> objects describing each validation conflict found, or <c>null</c> if there
    /// are no conflicts.</returns>
    public Task<List<ValidationConflict>?> GetConflictsAsync(
        MergerConfiguration configuration,
        ValidationResultData validationResult,
        Logger? logger,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(configuration);

        // This provider works on the given result's own entities, not on its children, so an empty
        // entity list means nothing to solve.
        if (validationResult?.ValidationEntities == null || validationResult.ValidationEntities.Count == 0)
        {
            logger?.Warn($"{nameof(SectionReferenceValidationConflictProvider)}: Validation result is null or empty");
            return Task.FromResult<List<ValidationConflict>?>(null);
        }

        // Unlike the node type provider, the result passed in must itself be an Error; its
        // children are not inspected.
        if (validationResult.Result != ProjectValidation.ValidationResult.Error)
        {
            logger?.Warn($"{nameof(SectionReferenceValidationConflictProvider)}: Validation result is not an error");
            return Task.FromResult<List<ValidationConflict>?>(null);
        }

        // Null or empty output is reported as null below, never as an empty list.
        List<Conflict>? conflictModels = ProcessChildResult(configuration, validationResult: validationResult);

        if (conflictModels == null || !conflictModels.Any())
        {
            logger?.Warn($"{nameof(SectionReferenceValidationConflictProvider)}: Could not prepare conflict models");
            return Task.FromResult<List<ValidationConflict>?>(null);
        }

        return Task.FromResult<List<ValidationConflict>?>(
            conflictModels
                .Select(c => new ValidationConflict
                {
                    Conflict = c,
                    ConflictSolvingTypes = [this.SupportedSolvingType]
                }).ToList());
    }

    private List<Conflict> ProcessChildResult(MergerConfiguration configuration, ValidationResultData validationResult)
    {
        // Keys are trimmed but stay case-sensitive here, so "Sec1" and "sec1" form separate
        // groups. Entities with other context types are left out before grouping.
        return validationResult.ValidationEntities
            .Where(v => v.Context is SectionReferenceValidationData)
            .GroupBy(e => e.EntityKey?.ToString()?.Trim()).ToList()
            .Select(group => GetConflict(group.ToList()))
            .OfType<Conflict>()
            .ToList();
    }

    /// <summary>
    /// A group becomes a conflict when its entities disagree on the from-node or the to-node
    /// reference.
    /// </summary>
    private Conflict? GetConflict(List<ValidationEntity> validationEntities)
    {
        // Deferred query; it is enumerated once for each of the two checks below.
        var sectionRefs = validationEntities.Select(e => e.Context).OfType<SectionReferenceValidationData>();

        // Two sections with to-node refs 5 and 7 give 2 distinct values and count as a conflict.
        // Refs 5 and 5 do not.
        var isToNodeConflict = sectionRefs.Select(d => d.OBJ_ToNode_REF).Distinct().Count() > 1;
        var isFromNodeConflict = sectionRefs.Select(d => d.OBJ_FromNode_REF).Distinct().Count() > 1;

        // Agreeing on both ends means the group needs no resolution, even though it came from an
        // error result.
        if (!isToNodeConflict && !isFromNodeConflict)
            return null;

        var conflictItems = validationEntities
            .Select(e => GetConflictItem(e, isToNodeConflict, isFromNodeConflict)).OfType<ConflictItem>().ToList();

        // A single disagreeing entity still produces a conflict here; no minimum of two items is
        // enforced.
        if (conflictItems.Count == 0)
            return null;

        // The table name is fixed rather than taken from the entities.
        return new Conflict
        {
            TableName = "SECTION",
            ConflictItems = conflictItems,
        };
    }

    /// <summary>
    /// The two flags apply to every item in the group, so all projects show the same highlighted
    /// columns.
    /// </summary>
    private ConflictItem? GetConflictItem(ValidationEntity validationEntity, bool isToNodeConflict, bool isFromNodeConflict)
    {
        if (validationEntity.Context is not SectionReferenceValidationData sectionRef)
            return null;
        return new ConflictItem(
        [
            new()
            {
                // Identification columns come first and are never marked as conflicting.
                PropertyName = "ShortName",
                PropertyValue = validationEntity.Project.UserDatabase.Address.ShortName, 
                IsConflict = false,
            },
            new()
            {
                PropertyName = "OBJ_PK",
                PropertyValue = sectionRef.OBJ_PK.ToString(),
                IsConflict = false,
            },
            new()
            {
                PropertyName = "OBJ_Key",
                PropertyValue = validationEntity.EntityKey as string,
                IsConflict = false,
            },
            new()
            {
                PropertyName = "OBJ_FromNode_REF",
                PropertyValue = sectionRef.OBJ_FromNode_REF.ToString(),
                IsConflict = isFromNodeConflict,
            },
            new()
            {
                PropertyName = "FromNodeKey",
                PropertyValue = sectionRef.FromNodeKey?.ToString(),
                IsConflict = isFromNodeConflict,
            },
            new()
            {
                PropertyName = "OBJ_ToNode_REF",
                PropertyValue = sectionRef.OBJ_ToNode_REF.ToString(),
                IsConflict = isToNodeConflict,
            },
            new()
            {
                PropertyName = "ToNodeKey",
                PropertyValue = sectionRef.ToNodeKey?.ToString(),
                IsConflict = isToNodeConflict,
            },
        ]);
    }
}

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
/// Provides validation conflict information for section node type mismatches.
/// </summary>
public class SectionNodeTypeValidationConflictProvider
    : IValidationConflictProvider
{
    /// <summary>
    /// Gets the specific solving type supported by this provider.
    /// Implementations should return the concrete <see cref="SolvingType"/>
    /// that they handle.
    /// </summary>
    public SolvingType SupportedSolvingType => SolvingType.SectionNodeType;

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

        if (validationResult == null)
        {
            logger?.Warn($"{nameof(SectionNodeTypeValidationConflictProvider)}: Validation result is null");
            return Task.FromResult<List<ValidationConflict>?>(null);
        }

        // Only child results marked Error are turned into conflicts. Each child gives its own list
        // of conflicts, and the lists are joined into one.
        List<Conflict>? conflictModels = validationResult.GetValidationResults()
            .Where(r => r.Result == ProjectValidation.ValidationResult.Error)
            .SelectMany<ValidationResultData, Conflict>(result => ProcessChildResult(configuration, result, logger))
            .OfType<Conflict>()
            .ToList();

        // Every child yielding nothing usable gives null, not an empty list, so callers must check
        // for null.
        if (conflictModels == null || !conflictModels.Any())
        {
            logger?.Warn($"{nameof(SectionNodeTypeValidationConflictProvider)}: Could not prepare conflict models");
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

    /// <summary>
    /// Builds one conflict candidate per entity key within a single child result. Entries are null
    /// where a group has too few differing values or too few items.
    /// </summary>
    private List<Conflict> ProcessChildResult(MergerConfiguration configuration, ValidationResultData validationResult, Logger? logger)
    {
        IReadOnlyList<ValidationEntity> validationEntities = validationResult.ValidationEntities;

        // Keys are compared case-insensitively and ignoring outer whitespace, so " Sec1" and "sec1
        // " fall into the same group. Entities with a null key share one group.
        var groupedRecords = validationEntities
            .GroupBy(e => e.EntityKey?.ToString()?.ToLower()?.Trim())
            .ToList();

        // All groups in this child share the first non-empty table name found. It stays null when
        // no entity has one.
        var tableName = validationEntities
            .FirstOrDefault(v => !string.IsNullOrEmpty(v.TableName))?.TableName;

        // The null-forgiving operator only silences the compiler; null entries remain in the list
        // and are filtered out by the caller.
        return groupedRecords.Select(group => GetConflicts(tableName, group, logger)!)
            .ToList();
    }

    /// <summary>
    /// A group becomes a conflict only if at least two distinct node types appear and at least two
    /// projects contribute items.
    /// </summary>
    private Conflict? GetConflicts(string? tableName, IEnumerable<ValidationEntity> validationEntities, Logger? logger)
    {
        // Entities whose context is not SectionNodeTypeValidationData are skipped.
        var conflictItems = validationEntities
            .Select(e => GetConflictItem(e)).OfType<ConflictItem>().ToList();

        // Only the OBJ_Type property is flagged as conflicting, so this counts distinct types.
        // Types "A" and "A" give 1 and are rejected. Types "A" and "B" give 2 and pass.
        if (conflictItems
            .SelectMany(ci => ci.Where(cp => cp.IsConflict).Select(cp => cp.PropertyValue))
            .Distinct().Count() < 2)
        {
            logger?.Warn($"{nameof(SectionNodeTypeValidationConflictProvider)}: Conflict values are less than 2");
            return null;
        }

        // Checked after the value count, so a group with a single item but several values logs the
        // value message first only if it also fails that check.
        if (conflictItems.Count < 2)
        {
            logger?.Warn($"{nameof(SectionNodeTypeValidationConflictProvider)}: Conflict items are less than 2");
            return null;
        }

        return new Conflict
        {
            TableName = tableName,
            ConflictItems = conflictItems,
        };
    }

    private ConflictItem? GetConflictItem(ValidationEntity validationEntity)
    {
        // Returns null for a null entity or a foreign context type; the caller drops it.
        if (validationEntity?.Context is not SectionNodeTypeValidationData validationData)
            return null;
        return new ConflictItem(
        [
            new()
            {
                // The first three properties identify the row for the user and are never marked as
                // conflicting.
                PropertyName = "ShortName",
                PropertyValue = validationEntity.Project.UserDatabase.Address.ShortName, 
                IsConflict = false,
            },
            new()
            {
                PropertyName = "OBJ_PK",
                PropertyValue = validationData.Id.ToString(),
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
                PropertyName = "OBJ_Type",
                PropertyValue = validationData.Type,
                IsConflict = true,
            }
        ]);
    }
}

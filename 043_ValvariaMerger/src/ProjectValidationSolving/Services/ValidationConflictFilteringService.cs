/*
 * Narrows validation conflicts to the items whose resolved id is in the selected-id set for the
 * conflict's table. The public Filter first stores a database model, which the private helpers
 * then use to resolve item ids. Conflicts are changed in place, and any conflict left with no
 * items is dropped.
 */
using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectValidationSolving.Common;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectValidationSolving.Services;

public class ValidationConflictFilteringService : IValidationConflictFilteringService
{
    /// <summary>
    /// These are keyed by table name, and a conflict table with no key here loses all its items.
    /// </summary>
    private readonly IReadOnlyDictionary<string, HashSet<Guid>> _tableSelectedIds;

    /// <summary>
    /// This is reassigned on each public Filter call and read by IsIncludedInMerge.
    /// </summary>
    private DatabaseModel _model;

    public ValidationConflictFilteringService(Dictionary<string, HashSet<Guid>> tableSelectedIds)
    {
        _tableSelectedIds = tableSelectedIds;
    }

    public List<ValidationConflict> Filter(MergerConfiguration configuration, IEnumerable<ValidationConflict> validationConflicts)
    {
        // The model comes from the first project that has one, and the method throws if no project
        // does.
        _model = configuration.GetAllProjects().FirstOrDefault(p => p.UserDatabase?.Model != null)?.UserDatabase?.Model
            ?? throw new ArgumentNullException(nameof(_model), "Database model cannot be null.");

        return Filter(validationConflicts);
    }

    private List<ValidationConflict> Filter(IEnumerable<ValidationConflict> validationConflicts)
    {
        validationConflicts ??= [];

        List<ValidationConflict> filteredConflicts = validationConflicts
            .Where(vc => vc?.Conflict != null)
            .Select(vc =>
            {
                    // The filtered list replaces the conflict's own items, so the input objects
                    // are modified rather than copied.
                    vc!.Conflict!.ConflictItems = GetFilteredConflictItems(vc.Conflict);
                return vc;
            })
            .Where(vc => vc.Conflict.ConflictItems?.Any() == true)
            .ToList();
        return filteredConflicts;
    }

    private List<ConflictItem> GetFilteredConflictItems(Conflict conflict)
    {
        if (conflict == null)
        {
            throw new ArgumentNullException(nameof(conflict));
        }

        return conflict.ConflictItems
            .Where(i => IsIncludedInMerge(i, conflict.TableName))
            .ToList();
    }

    /// <summary>
    /// An item whose id cannot be resolved is always excluded. For example, with table set {a}, an
    /// item with id b is dropped, and so is an item with no id.
    /// </summary>
    private bool IsIncludedInMerge(ConflictItem conflictItem, string tableName)
    {
        Guid? conflictId = conflictItem.GetConflictIdValue(_model, tableName);
        HashSet<Guid>? selectedTableEntitiesIds = _tableSelectedIds.GetValueOrDefault(tableName);
        if (conflictId.HasValue)
        {
            return selectedTableEntitiesIds?.Contains(conflictId.Value) == true;
        }

        return false;
    }
}

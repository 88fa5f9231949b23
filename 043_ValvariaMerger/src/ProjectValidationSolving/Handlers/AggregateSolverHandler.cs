/*
 * Merges request conflicts that point at the same table row into one conflict per row. The handler
 * stores the target project's database model in `_model`, then groups `RequestConflicts` by table
 * name and conflict key value. Within each group it pools the conflict items and groups them again
 * by project name, conflict ID and key value, which needs `_model`. The merged list replaces
 * `RequestConflicts` on the context.
 */
using Valvaria.Merger.ProjectValidationSolving.Common;
using Valvaria.Merger.ProjectValidationSolving.Models;
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectValidationSolving.Handlers;

public class AggregateSolverHandler : ValidationSolverHandler
{
    /// <summary>
    /// Assigned at the start of each handle call and read while grouping items, so
    /// `GetAggregatedConflicts` must only run after it is set.
    /// </summary>
    private DatabaseModel _model;

    public AggregateSolverHandler(ValidationSolverHandler successor) : base(successor)
    {
    }

    protected override Task HandleInternalAsync(SolvingContext solvingContext, CancellationToken cancellationToken)
    {
        _model = solvingContext.Configuration.TargetProject.UserDatabase.Model;
        solvingContext.RequestConflicts = GetAggregatedConflicts(solvingContext.RequestConflicts);

        return Task.CompletedTask;
    }

    private List<ValidationConflict> GetAggregatedConflicts(List<ValidationConflict> validationConflicts)
    {
        if (validationConflicts == null || _model == null)
        {
            throw new ArgumentNullException("Input arguments cannot be null.");
        }

        // Entries with a null `ValidationConflict` or null `Conflict` are dropped before grouping.
        return validationConflicts
            .Where(vc => vc?.Conflict != null)
            .GroupBy( x => new { x.Conflict.TableName, ConflictIDs = x.Conflict.GetConflictKeyValue() })
            .Select(GetAggregateValidationConflict)
            .ToList();
    }

    private ValidationConflict GetAggregateValidationConflict(IEnumerable<ValidationConflict> validationConflicts)
    {
        return new ValidationConflict()
        {
            Conflict = AggregateConflicts(validationConflicts.Select(x => x.Conflict)),
            ConflictSolvingTypes = validationConflicts.SelectMany(x => x.ConflictSolvingTypes).Distinct()
        };
    }

    private Conflict AggregateConflicts(IEnumerable<Conflict> conflicts)
    {
        // Zero or one conflict needs no merging, so a single conflict comes back untouched with
        // its own items.
        if (conflicts == null || !conflicts.Any() || conflicts.Count() == 1)
        {
            return conflicts?.FirstOrDefault();
        }

        var tableName = conflicts.First().TableName;

        if (tableName == null)
        {
            return null;
        }

        // Two conflicts for the same row, each holding an item from projects A and B, give four
        // items that group into two, one per project and key.
        var conflictItems = conflicts.SelectMany(c => c.ConflictItems)
            .GroupBy(c => new { ProjectName = c.GetProjectName(), ConflictId = c.GetConflictIdValue(_model, tableName), KeyValue = c.GetConflictKeyValue(tableName) })
            .Select(AggregateConflictItems).ToList();

        // When all items fall into one group, no conflict is left, and the resulting
        // `ValidationConflict` carries a null `Conflict`.
        if (conflictItems.Count < 2)
        {
            return null;
        }

        return new Conflict
        {
            TableName = conflicts.First().TableName,
            ConflictItems = conflictItems
        };
    }

    private ConflictItem AggregateConflictItems(IEnumerable<ConflictItem> conflictItems)
    {
        // The first property with a given name wins, and later same-named properties from other
        // items in the group are dropped; order follows first appearance.
        return new ConflictItem(conflictItems.SelectMany(c => c).ToList().GroupBy(p => p.PropertyName)
            .Select(g => g.First()));
    }
}

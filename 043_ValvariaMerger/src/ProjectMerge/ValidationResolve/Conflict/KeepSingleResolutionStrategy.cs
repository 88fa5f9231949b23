/*
 * Resolves a merge conflict whose resolution is to select one item: the item at the selected index
 * is kept and the remaining items are each passed to one of two injected handlers. Primary-key
 * substitution items go to one handler, all other items go to the removal handler, and every
 * handler call runs concurrently. Afterwards, if any of the remaining items was a plain
 * ConflictItem and the configuration disallows deletes, the kept row is marked Modified, but only
 * when its target order is above zero.
 */
using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectMerge.ValidationResolve.ConflictItem;
using Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectMerge.ValidationResolve.Conflict
{
    internal class KeepSingleResolutionStrategy : BaseValidationResolveStrategy<MergeConflict>
    {
        private readonly CommandGenerator _commandGenerator;
        private readonly Logging.Logger _logger;
        IItemHandler _primaryKeySubstitutionHandler;
        IItemHandler _itemRemovalHandler;

        public KeepSingleResolutionStrategy(
            CommandGenerator commandGenerator,
            IItemHandler primaryKeySubstitiutionHandler,
            IItemHandler itemRemovalHandler,
            Logging.Logger logger)
        {
            _commandGenerator = commandGenerator;
            _primaryKeySubstitutionHandler = primaryKeySubstitiutionHandler;
            _itemRemovalHandler = itemRemovalHandler;
            _logger = logger;
        }

        public override bool CanHandle(IConflict conflict)
            => conflict is MergeConflict mc &&
                    mc.ResolutionType == ResolutionType.SelectSingleItem;

        public override async Task ResolveConflictAsync(
            MergerConfiguration configuration,
            DatabaseWrapper database,
            TableModel tableModel,
            MergeConflict conflict,
            CancellationToken token)
        {
            // A null conflict or item list is only logged, so the call returns without changing
            // anything.
            if (conflict?.SpecificItems == null)
            {
                _logger.Warn("Conflict or ConflictItems is null ");
                return;
            }

            // With a single item there is nothing to choose between, so this throws instead of
            // logging.
            if (conflict.SpecificItems.Count < 2)
            {
                throw new ArgumentException($"Conflict for table '{tableModel.Name}' must contain at least two items to resolve.", nameof(conflict));
            }

            // A null SelectedItemIndex becomes -1, which ElementAtOrDefault maps to null, as it
            // does an index past the end; both cases reach the warning below.
            var selectedItem = conflict.SpecificItems.ElementAtOrDefault(conflict.SelectedItemIndex ?? -1);

            if (selectedItem == null)
            {
                _logger.Warn($"No selected item for conflict in table: {tableModel?.Name}, SelectedItemIndex: {conflict?.SelectedItemIndex}");
                return;
            }

            // Except compares with the items' equality and also drops duplicates, so for items A,
            // B, C with index 1 only A and C are processed.
            var items = conflict.SpecificItems.Except([selectedItem]).ToList();

            // Evaluated on the remaining items before any handler runs, so handler side effects
            // cannot change the outcome.
            var hasManualResolutionItem = items.Count(GetManualResolutionItems) > 0;

            // All handler tasks start together and are awaited as a group; a failing handler
            // surfaces its exception here, after the others finish.
            await Task.WhenAll(items.Select(item =>
                item is PrimaryKeySubstitutionConflictItem ? 
                                    _primaryKeySubstitutionHandler.ProcessItemAsync(configuration, database, tableModel, item, selectedItem, token) :
                                    _itemRemovalHandler.ProcessItemAsync(configuration, database, tableModel, item, selectedItem, token)));


            if (hasManualResolutionItem && !configuration.IsDeleteAvailable)
            {
                // A target order of zero or below skips the Modified flag entirely.
                if (selectedItem?.TargetOrder > 0)
                {
                    var selectedItemWrapper = _commandGenerator.GetConflictConstraintWrapper(tableModel, selectedItem);
                    var updateIsModifiedCmd = _commandGenerator.GetUpdateIsModifiedCommand(selectedItemWrapper, Project.Model.ModificationType.Modified);
                    await database.Handler.ExecuteAsync(database.Connection, updateIsModifiedCmd.Sql, updateIsModifiedCmd.Parameters, token);
                }
            }
        }

        private bool GetManualResolutionItems(ITableConflictItem item)
            => item is ProjectMergeConflict.ConflictItem;
    }
}

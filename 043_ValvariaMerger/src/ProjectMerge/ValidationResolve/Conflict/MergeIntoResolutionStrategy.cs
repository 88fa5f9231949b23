/*
 * Resolves MergeIntoChosenItem conflicts by folding every other item into the selected one.
 * Constraint wrappers for the selected item and for each remaining item are built once up front.
 * Each remaining item is then handled in turn. First
 * QueryHelper.SwitchForeignKeysAndUpdateRowAsync receives the selected and item wrappers together
 * with both target orders. Then the rows whose target order equals that item's are marked deleted.
 * Each item's two steps complete before the next item starts.
 */
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectMerge.ValidationResolve.Conflict
{
    internal class MergeIntoResolutionStrategy : BaseValidationResolveStrategy<MergeConflict>
    {
        private readonly CommandGenerator _commandGenerator;
        private readonly LogContext _logContext;
        private readonly Logging.Logger _logger;

        public MergeIntoResolutionStrategy(
            CommandGenerator commandGenerator,
            Logging.Logger logger,
            LogContext logContext)
        {
            _commandGenerator = commandGenerator;
            _logger = logger;
            _logContext = logContext;
        }

        public override bool CanHandle(IConflict conflict)
            => conflict is MergeConflict mc &&
                    mc.ResolutionType == ResolutionType.MergeIntoChosenItem;

        public override async Task ResolveConflictAsync(
            MergerConfiguration configuration,
            DatabaseWrapper database,
            TableModel tableModel,
            MergeConflict conflict,
            CancellationToken token)
        {
            // Unlike the select-single strategy, a null conflict, null list, null index or
            // out-of-range index all end in the exception below instead of a warning.
            var selectedItem = conflict?.SpecificItems?.ElementAtOrDefault(conflict.SelectedItemIndex ?? -1);

            if (selectedItem == null)
            {
                throw new ArgumentException($"No selected item for conflict in table: {tableModel?.Name}, SelectedItemIndex: {conflict?.SelectedItemIndex}");           
            }

            // The null-forgiving operator holds here, because a non-null selectedItem means the
            // list was non-null.
            var items = conflict.SpecificItems!.Except([selectedItem]);

            var selectedWrapper = _commandGenerator.GetConflictConstraintWrapper(tableModel, selectedItem);
            // ToList materialises the pairs, so each item's constraint wrapper is built once,
            // before any database work starts.
            var itemsWrappers = items.Select(i =>
                (
                Item: i,
                Constraint: _commandGenerator.GetConflictConstraintWrapper(tableModel, i))
            ).ToList();

            var selectedItemTargetOrder = selectedItem.TargetOrder;

            foreach (var i in itemsWrappers)
            {
                var itemTargetOrder = i.Item.TargetOrder;

                await QueryHelper.SwitchForeignKeysAndUpdateRowAsync(
                    _commandGenerator,
                    new TableWrapper(tableModel, database),
                    [database],
                    selectedWrapper,
                    i.Constraint,
                    selectedItemTargetOrder,
                    itemTargetOrder,
                    _logger,
                    _logContext,
                    token);

                // Targets exactly the rows carrying this item's target order; e.g. an item with
                // target order 2 marks only the order-2 rows.
                var tableRowComparison = new CommandGenerator.TargetOrderComparisonData(itemTargetOrder, ComparisonType.Equal);
                var markItemsAsDeletedCmd = _commandGenerator.GetSetRowsAsDeletedCommand(i.Constraint, tableRowComparison);

                // Runs only after the switch for this item has completed.
                await database.Handler.ExecuteAsync(database.Connection, markItemsAsDeletedCmd.Sql, markItemsAsDeletedCmd.Parameters, token);
            }
        }
    }
}

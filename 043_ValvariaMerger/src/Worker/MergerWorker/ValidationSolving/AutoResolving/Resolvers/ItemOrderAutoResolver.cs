/*
 * Picks the item to keep by project order and marks the conflict resolved. The manager runs it
 * even after another resolver has resolved the conflict, so it can set the selected index for a
 * type chosen earlier.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger;
using ProjectMergeConflict = Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Merger.ProjectValidationSolving.AutoResolving.Common;
using Valvaria.Merger.ProjectValidationSolving.AutoResolving.Model;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;

namespace Worker.MergerWorker.ValidationSolving.AutoResolving.Resolvers
{
    internal class ItemOrderAutoResolver : IAutoResolver
    {
        private readonly OrderingType _orderingType;
        private readonly ProjectMergeConflict.ResolutionType? _resolutionType;
        private readonly IProjectOrderConflictItemSelector _selector;

        public ItemOrderAutoResolver(
            OrderingType orderingType,
            IProjectOrderConflictItemSelector selector,
            ProjectMergeConflict.ResolutionType? resolutionType = null)
        {
            _orderingType = orderingType;
            _resolutionType = resolutionType;
            _selector = selector;
        }

        public Task ExecuteAsync(ResolvingContext context, CancellationToken cancellationToken)
        {
            var conflictLookup = context?.ValidationConflict?.Conflict?.ConflictItems;

            if(conflictLookup == null || conflictLookup.Count < 2)
            {
                
                // The manager catches this exception, so a conflict with fewer than two items gets
                // no result at all.
                throw new ArgumentException("ConflictItems must contain at least two items to resolve the conflict.");
            }

            // Falls back to position when the selector gives no index: with three items,
            // Descending picks index 2 and any other ordering picks index 0.
            var selectedIndex = _selector.GetItemIndex(context,conflictLookup,_orderingType) ?? GetFirstOrLastItemIndex(conflictLookup);
            // A type already set by an earlier resolver wins over the constructor's type, and the
            // constructor's type wins over SelectSingleItem.
            context.ResolutionType = context.ResolutionType ?? _resolutionType ?? ProjectMergeConflict.ResolutionType.SelectSingleItem;
            context.SelectedItemIndex = selectedIndex;
            context.IsResolved = true;
            return Task.CompletedTask;
        }
        private int GetFirstOrLastItemIndex(List<ConflictItem> items) => _orderingType == OrderingType.Descending ? items.Count - 1 : 0;
    }
}

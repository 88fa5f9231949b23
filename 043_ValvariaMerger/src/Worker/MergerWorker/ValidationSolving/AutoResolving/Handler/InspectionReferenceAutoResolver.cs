/*
 * Resolves a conflict by keeping the one item chosen by the project-order selector in ascending
 * order and marking every other item for primary key substitution. With fewer than two items it
 * leaves the conflict unresolved with type Unknown, which the manager turns into no result.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger;
using ProjectMergeConflict = Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Merger.ProjectValidationSolving.AutoResolving.Model;
using Valvaria.Merger.ProjectValidationSolving.AutoResolving.Common;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;

namespace Worker.MergerWorker.ValidationSolving.AutoResolving.Handler
{
    internal class InspectionReferenceAutoResolver : IAutoResolver
    {
        private readonly IProjectOrderConflictItemSelector _selector;

        public InspectionReferenceAutoResolver(IProjectOrderConflictItemSelector selector)
        {
            _selector = selector;
        }

        public Task ExecuteAsync(ResolvingContext context, CancellationToken cancellationToken)
        {
            context.Logger?.Debug("Starting LastInspectionAutoResolver for conflict in table: {0}", 
                context.ValidationConflict?.Conflict?.TableName);
            
            var conflictLookup = context.ValidationConflict?.Conflict?.ConflictItems;

            if (conflictLookup == null || conflictLookup.Count < 2)
            {
                context.Logger?.Warn("Not enough conflict items found for conflict in table: {0}. Exiting resolver.", 
                    context.TableName);
                context.IsResolved = false;
                context.ResolutionType = ProjectMergeConflict.ResolutionType.Unknown;
                return Task.CompletedTask;
            }
           
            // When the selector returns null, index 0 is used, so the first item is kept.
            context.SelectedItemIndex = _selector.GetItemIndex(context,conflictLookup, OrderingType.Ascending) ?? default;
            
            // The filter compares positions, not items, so only the item at the chosen index keeps
            // its item resolution type. With three items and index 1, items 0 and 2 are changed.
            foreach (var item in conflictLookup.Where((i, index) => index != context.SelectedItemIndex))
            {
                item.ResolutionType = ProjectMergeConflict.ItemResolutionType.PrimaryKeySubstitution;
            }

            context.ResolutionType = ProjectMergeConflict.ResolutionType.SelectSingleItem;
            context.IsResolved = true;

            return Task.CompletedTask;
        }
    }
}

/*
 * Picks an index into a list of conflict items for a resolving context. Ordering defaults to
 * Ascending but may be passed as null, and the result is nullable.
 */
using Valvaria.Merger.ProjectValidationSolving.AutoResolving.Model;
using Valvaria.Merger.ProjectValidationSolving.Models;
using System.Collections.Generic;
using Worker.MergerWorker.ValidationSolving.AutoResolving;

namespace Valvaria.Merger.ProjectValidationSolving.AutoResolving.Common;

public interface IProjectOrderConflictItemSelector
{
    int? GetItemIndex(ResolvingContext context, List<ConflictItem> items, OrderingType? orderingType = OrderingType.Ascending);
}

/*
 * A list of properties forming one conflicting record, plus that record's resolution type; being a
 * `List`, it flattens directly into properties.
 */
using Valvaria.Merger.ProjectMergeConflict;

namespace Valvaria.Merger.ProjectValidationSolving.Models;

public class ConflictItem : List<ConflictProperty>
{
    public ConflictItem()
    {
    }

    public ConflictItem(IEnumerable<ConflictProperty> collection) : base(collection)
    {
    }

    public ItemResolutionType ResolutionType { get; set; }
}

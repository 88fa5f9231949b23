/*
 * Conflict candidate with a read-only identifier and a settable integer TargetOrder.
 */
namespace Valvaria.Merger.ProjectMergeConflict;

public interface IConflictItem
{
	int TargetOrder { get; set; }
	
	string Identifier { get; }
}

/*
 * A condition bound to a settable column name and rendered as a string.
 */
namespace Valvaria.Merger.ProjectMerge.MergeCondition;

public interface IMergeCondition
{
    string GetConditionString();
    
    string ColumnName { get; set; }
}

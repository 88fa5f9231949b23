/*
 * Holds a column name and a list of string values, and builds its condition string by passing both
 * to CommandGenerator, so both must be set first.
 */
namespace Valvaria.Merger.ProjectMerge.MergeCondition
{
    public class WhereInCondition : IMergeCondition
    {
        public string? ColumnName { get; set; }
        public string[]? Values {  get; set; }

        public string GetConditionString()
        {
            return CommandGenerator.GetConstraintInConditionStr(ColumnName!, Values!);
        }
    }
}

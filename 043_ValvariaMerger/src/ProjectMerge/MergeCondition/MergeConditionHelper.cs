/*
 * Builds an SQL test that every bit set in the parameter is also set in the column.
 */
namespace Valvaria.Merger.ProjectMerge.MergeCondition
{
    public static class MergeConditionHelper
    {
        public static string BitCheckCondition(string columnName, string paramName)
        {
            return $"({columnName} & {paramName}) = {paramName}";
        }
    }
}

namespace Valvaria.Merger.ProjectMerge.MergeCondition
{
    public class BitCheckCondition : ValueCondition
    {
        public override string GetConditionString()
        {
            var conditionType = Type == ComparisonType.Equal ? "=" : "!=";

            // True when all bits of Value are set in the column, for example Value 6 matches a
            // column value of 7 but not 5.
            return $"{Value} {conditionType} ({ColumnName} & {Value})";
        }

        /// <summary>
        /// The bit mask is a number written into the condition, so there are no parameters.
        /// </summary>
        public override IDictionary<string, object> Parameters => new Dictionary<string, object>();
    }
}

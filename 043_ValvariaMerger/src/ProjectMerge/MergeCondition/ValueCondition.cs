namespace Valvaria.Merger.ProjectMerge.MergeCondition
{
    public class ValueCondition : IMergeCondition
    {
        public string? ColumnName { get; set; }
        public object? Value { get; set; }
        public ComparisonType Type { get; set; } = ComparisonType.Equal;

        public virtual string GetConditionString()
        {
            // Any comparison type other than Equals is written as "!=".
            var conditionType = Type == ComparisonType.Equal ? "=" : "!=";
            // Value is passed as a parameter (see Parameters), named apart from the column's own
            // parameter that row comparisons use.
            return $"{ColumnName} {conditionType} @{ParameterName}";
        }

        /// <summary>
        /// The parameters the condition string refers to; they go with the command that uses it.
        /// </summary>
        public virtual IDictionary<string, object> Parameters => new Dictionary<string, object> { [ParameterName] = Value! };

        private string ParameterName => ColumnName + (Type == ComparisonType.Equal ? "Equal" : "NotEqual");

        internal static ConstraintWrapper? ToConstraintWrapper(IEnumerable<ValueCondition> mergeConstraints, Project.Database.TableModel tableModel)
        {
            var constraintModel = new Project.Database.IndexModel(
                tableModel,
                "",
                tableModel.Columns.Where(c => mergeConstraints.Select(m => m.ColumnName).Contains(c.Name)).ToList(),
                isUnique: false);

            // Returns null only when every condition has both an empty column and a null value;
            // any other case builds a constraint.
            if (!mergeConstraints.All(m => string.IsNullOrEmpty(m.ColumnName) && m.Value == null))
            {
                // Two conditions on the same column keep the first one for the constraint.
                var firstPerColumn = mergeConstraints.DistinctBy(m => m.ColumnName).ToList();
                var constraintValues = firstPerColumn.ToDictionary(m => m.ColumnName!, m => m.Value);
                var comparisonTypes = firstPerColumn.ToDictionary(m => m.ColumnName!, m => m.Type);

                return new ConstraintWrapper(constraintModel, constraintValues, comparisonTypes);
            }
            else
            {
                return null;
            }
        }

        internal static IDictionary<string, string> GetConstaintExpresssions(IEnumerable<ValueCondition> mergeConstraints)
        {
            // Conditions on the same column are joined with AND, so "A = 1" and "A != 2" become "A
            // = @AEqual AND A != @ANotEqual", with 1 and 2 in the conditions' Parameters.
            return mergeConstraints
                            .Select(m => new { Column = m.ColumnName, Expression = m.GetConditionString() })
                            .Where(m => !string.IsNullOrEmpty(m.Expression))
                            .GroupBy(m => m.Column! )
                            .Select(g => new { Column = g.Key, Expressions = g.Select(gr => gr.Expression).ToArray() })
                            .ToDictionary(x => x.Column!, x => string.Join(" AND ", x.Expressions.Where(e => !string.IsNullOrEmpty(e))));
        }
    }
}

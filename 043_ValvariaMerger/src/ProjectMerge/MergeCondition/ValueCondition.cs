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
            // Value is inserted as it stands, without quoting or parameters.
            return $"{ColumnName} {conditionType} {Value}";
        }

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
            // = 1 AND A != 2".
            return mergeConstraints
                            .Select(m => new { Column = m.ColumnName, Expression = m.GetConditionString() })
                            .Where(m => !string.IsNullOrEmpty(m.Expression))
                            .GroupBy(m => m.Column! )
                            .Select(g => new { Column = g.Key, Expressions = g.Select(gr => gr.Expression).ToArray() })
                            .ToDictionary(x => x.Column!, x => string.Join(" AND ", x.Expressions.Where(e => !string.IsNullOrEmpty(e))));
        }
    }
}

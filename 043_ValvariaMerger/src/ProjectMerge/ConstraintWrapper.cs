using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectMerge;

/// <summary>
/// A constraint (primary key or index) with the values of one row for its columns, keyed by
/// column name, and optionally how each value is compared (equal when not given).
/// </summary>
public class ConstraintWrapper
{
    public ConstraintWrapper(IConstraint model, IDictionary<string, object> values, IDictionary<string, ComparisonType>? types = null)
    {
        Model = model;
        Values = values;
        Types = types;
    }

    public IConstraint Model { get; }

    public IDictionary<string, object> Values { get; }

    public IDictionary<string, ComparisonType>? Types { get; }

    /// <summary>
    /// True when both name the same row: the values of every column of the first constraint are
    /// equal (text ignoring case, as the SQL comparisons do). Null constraints equal only each other.
    /// </summary>
    public static bool AreEqual(ConstraintWrapper? left, ConstraintWrapper? right)
    {
        if (left is null || right is null)
        {
            return left is null && right is null;
        }

        return left.Model.Columns.All(c => ValuesEqual(Find(left, c.Name), Find(right, c.Name)));
    }

    /// <summary>
    /// One constraint over the columns of both (the first's where both have a column), with the
    /// values and comparison types of both, the first's winning.
    /// </summary>
    public static ConstraintWrapper Concat(ConstraintWrapper first, ConstraintWrapper second)
    {
        var columns = first.Model.Columns
            .Concat(second.Model.Columns.Where(c => !first.Model.Columns.Any(f => f.Name.Equals(c.Name, StringComparison.OrdinalIgnoreCase))))
            .ToList();
        var values = new Dictionary<string, object>(first.Values, StringComparer.OrdinalIgnoreCase);
        foreach (var value in second.Values)
        {
            values.TryAdd(value.Key, value.Value);
        }

        Dictionary<string, ComparisonType>? types = null;
        if (first.Types is not null || second.Types is not null)
        {
            types = new Dictionary<string, ComparisonType>(first.Types ?? new Dictionary<string, ComparisonType>(), StringComparer.OrdinalIgnoreCase);
            foreach (var type in second.Types ?? new Dictionary<string, ComparisonType>())
            {
                types.TryAdd(type.Key, type.Value);
            }
        }

        return new ConstraintWrapper(new IndexModel(first.Model.ParentTable, $"{first.Model.Name}+{second.Model.Name}", columns, false), values, types);
    }

    private static object? Find(ConstraintWrapper constraint, string columnName)
    {
        var key = constraint.Values.Keys.FirstOrDefault(k => k.Equals(columnName, StringComparison.OrdinalIgnoreCase));
        var value = key is null ? null : constraint.Values[key];
        return value is DBNull ? null : value;
    }

    private static bool ValuesEqual(object? a, object? b)
    {
        if (a is null || b is null)
        {
            return a is null && b is null;
        }

        if (a is string || b is string)
        {
            return string.Equals(Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture),
                Convert.ToString(b, System.Globalization.CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
        }

        return a.Equals(b) || (IsNumber(a) && IsNumber(b) && Convert.ToDecimal(a) == Convert.ToDecimal(b));
    }

    private static bool IsNumber(object value) => value is sbyte or byte or short or ushort or int or uint or long or ulong or float or double or decimal;

    public override string ToString() => $"{Model.ParentTable.Name}({string.Join(",", Values.Select(v => $"{v.Key}={v.Value}"))})";
}

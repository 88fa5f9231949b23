using System.Linq.Expressions;

namespace CalveFen.Data.PredicateBuilder;

/// <summary>
/// Holds one filter condition: a property name, a comparison operator and a comparison value. Every
/// part stays settable, and DataPredicateBuilder.Build overwrites PropertyName with the entity
/// type's exact casing.
/// </summary>
public class DataPredicateCondition
{
    public static DataPredicateCondition New(string propertyName, ExpressionType condition, object? value)
    {
        return new DataPredicateCondition
        {
            PropertyName = propertyName,
            Condition = condition,
            Value = value
        };
    }
    
    // ReSharper disable once UnusedAutoPropertyAccessor.Global
    public string PropertyName { get; set; }
    public ExpressionType Condition { get; set; }
    public object? Value { get; set; }
}

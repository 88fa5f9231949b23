/*
 * Gathers the names of properties to project from an entity type and builds a selector expression
 * returning object. Names can be added as text or picked with a member selector. Build cleans the
 * list, corrects each name's casing against the type and passes the final names to
 * ProjectionExpressionGenerator. Build also replaces the stored list with the cleaned one, so
 * PropertyNames shows the cleaned names afterwards.
 */
using System.Linq.Expressions;
using CalveFen.Data.LinqExpressionHelpers.Visitors;

namespace CalveFen.Data.ProjectionBuilder;

public class DataProjectionBuilder<T> where T : class
{
    private readonly List<string> _propertyNames = [];
    
    public IReadOnlyList<string> PropertyNames => _propertyNames.AsReadOnly();

    public DataProjectionBuilder<T> WithProperties(params string[] propertyNames)
    {
        // A null or empty params array adds nothing.
        if (propertyNames is {Length: > 0})
        {
            _propertyNames.AddRange(propertyNames);
        }
        return this;
    }
    
    public DataProjectionBuilder<T> WithProperties(ICollection<string> propertyNames)
    {
        _propertyNames.AddRange(propertyNames);
        return this;
    }
    
    public DataProjectionBuilder<T> WithProperty(string propertyName)
    {
        _propertyNames.Add(propertyName);
        return this;
    }
    
    public DataProjectionBuilder<T> WithProperty<TValue>(Expression<Func<T, TValue>> selector)
    {
        // Only a direct member access is accepted; a boxing selector such as t => (object)t.Age
        // has a Convert body and is rejected.
        if (selector?.Body?.NodeType != ExpressionType.MemberAccess)
        {
            throw new InvalidOperationException("Only property selector, like 't => t.PropertyName', is allowed.");
        }
        
        var visitor = MemberAccessExpressionVisitor.Evaluate(selector);
        if (visitor.MemberInfos.Count > 0)
        {
            // The outermost member comes first, so t => t.Address.City records "City", not
            // "Address".
            _propertyNames.Add(visitor.MemberInfos[0].Name);
        }
        
        return this;
    }
    
    public Expression<Func<T, object>> Build()
    {
        // Blank names are dropped and exact duplicates removed here; names that differ only by
        // case collapse later, once CheckAndUpdatePropertyNames maps them to one spelling.
        var newPropertyNames = _propertyNames
            .Where(t => !string.IsNullOrWhiteSpace(t))
            .Distinct()
            .ToList();
        
        _propertyNames.Clear();
        _propertyNames.AddRange(newPropertyNames);
            
        // no properties were added to the projection
        if (_propertyNames.Count == 0)
        {
            throw new InvalidOperationException("No property names specified");
        }
        
        // check property names if exist in given type
        CheckAndUpdatePropertyNames();
        
        return ProjectionExpressionGenerator<T>.CreateSelectExpression(_propertyNames.Distinct().ToArray(), out _);
    }
    
    // check and update property name letter case if it does not match, ex: cta to CTA
    private void CheckAndUpdatePropertyNames()
    {
        var tempPropertyNames = new List<string>();
        
        var type = typeof(T);
        var typePropertyNames = type.GetProperties().Select(t => t.Name).ToList();
        
        foreach (var propertyName in _propertyNames)
        {
            // The lookup ignores case, so "cta" maps to "CTA". An unknown name throws, and the
            // list stays as Build cleaned it.
            var typeMatchingPropertyName = typePropertyNames.FirstOrDefault(t 
                => t.Equals(propertyName, StringComparison.OrdinalIgnoreCase));
            if (typeMatchingPropertyName == null)
            {
                throw new InvalidOperationException(
                    $"Property name {propertyName} doesn't exist in {type.Name}");
            }
            
            tempPropertyNames.Add(typeMatchingPropertyName);
        }
        
        _propertyNames.Clear();
        _propertyNames.AddRange(tempPropertyNames.Distinct());
    }
}

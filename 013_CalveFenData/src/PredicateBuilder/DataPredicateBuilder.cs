/*
 * Collects property/operator/value conditions for an entity type and turns them into one filter
 * expression. Build first rewrites each condition's property name to the type's exact casing. It
 * then generates one predicate per condition and folds them left to right with a single link, AND
 * or OR, chosen by ConditionsLinkedAsAnd.
 */
using System.Linq.Expressions;
using CalveFen.Data.LinqExpressionHelpers.Visitors;
using CalveFen.Data.Model.Interfaces;

namespace CalveFen.Data.PredicateBuilder;

public class DataPredicateBuilder<T> where T : class, IWCv2DataEntity, new()
{
    private readonly List<DataPredicateCondition> _conditions = new();
    
    public DataPredicateBuilder()
    {
    }

    public DataPredicateBuilder(bool conditionsLinkedAsAnd)
    {
        ConditionsLinkedAsAnd = conditionsLinkedAsAnd;
    }

    /// <summary>
    /// Defaults to false, so a builder made with the parameterless constructor joins its conditions
    /// with OR.
    /// </summary>
    public bool ConditionsLinkedAsAnd { get; set; }
    
    public DataPredicateBuilder<T> UseLinkAnd()
    {
        ConditionsLinkedAsAnd = true;
        return this;
    }
    
    public DataPredicateBuilder<T> UseLinkOr()
    {
        ConditionsLinkedAsAnd = false;
        return this;
    }
    
    public DataPredicateBuilder<T> WithCondition(string propertyName, ExpressionType condition, object? value)
    {
        _conditions.Add(DataPredicateCondition.New(propertyName, condition, value));
        return this;
    }
    
    /// <summary>
    /// The condition object itself is stored, so Build later rewrites its PropertyName in place.
    /// </summary>
    public DataPredicateBuilder<T> WithCondition(DataPredicateCondition condition)
    {
        _conditions.Add(condition);
        return this;
    }
    
    public Expression<Func<T, bool>> Build()
    {
        if (_conditions.Count == 0)
        {
            // An empty builder has no predicate to seed the fold, so Build throws.
            throw new InvalidOperationException("No conditions specified");
        }
        
        // check property name if matches with any properties in the given type
        CheckAndUpdatePropertyNames();

        var conditionLink = ConditionsLinkedAsAnd ? ExpressionType.AndAlso : ExpressionType.OrElse;
        var firstCondition = _conditions[0];
        // With AND, three conditions c1, c2 and c3 become ((c1 && c2) && c3); the first predicate
        // seeds the fold.
        var resultPredicate = PredicateExpressionGenerator<T>.GeneratePredicate(firstCondition.PropertyName, firstCondition.Condition, firstCondition.Value);

        for (int i = 1; i < _conditions.Count; i++)
        {
            firstCondition = _conditions[i];
            var query = PredicateExpressionGenerator<T>.GeneratePredicate(firstCondition.PropertyName, firstCondition.Condition, firstCondition.Value);
            resultPredicate = PredicateExpressionGenerator<T>.GeneratePredicate(resultPredicate, conditionLink, query);
        }

        return resultPredicate;
    }
    
    private void CheckAndUpdatePropertyNames()
    {
        var type = typeof(T);
        var typePropertyNames = type.GetProperties().Select(t => t.Name).ToList();
        
        foreach (var condition in _conditions)
        {
            // Matching ignores case, so "cowid" becomes "CowId". If two properties differ only by
            // case, the first one GetProperties returns wins. An unknown name throws before any
            // predicate is generated.
            var typeMatchingPropertyName = typePropertyNames.FirstOrDefault(t 
                => t.Equals(condition.PropertyName, StringComparison.OrdinalIgnoreCase));
            if (typeMatchingPropertyName == null)
            {
                throw new InvalidOperationException(
                    $"Property name {condition.PropertyName} doesn't exist in {type.Name}");
            }
            
            condition.PropertyName = typeMatchingPropertyName;
        }
    }
}

/*
 * Builds Expression<Func<T, bool>> filters for an entity type at runtime. A single comparison is
 * made from a property name, an operator given as a text symbol or as an ExpressionType, and a
 * value; text values are first parsed to the property's type. Two finished predicates can be
 * joined with AndAlso or OrElse after both bodies are rebound to one shared parameter.
 * DataPredicateBuilder feeds its conditions through these methods one at a time and folds the
 * results.
 */
using System.ComponentModel;
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;

using CalveFen.Data.Common.LinqExpressions;

namespace CalveFen.Data.LinqExpressionHelpers.Visitors
{
    public static class PredicateExpressionGenerator<T>
    {
        /// <summary>
        /// These are the text operators accepted by the string overload: "=" and "==" both mean
        /// equality, and "!=" and "&lt;&gt;" both mean inequality. Lookup is exact and
        /// case-sensitive.
        /// </summary>
        private static readonly Dictionary<string, ExpressionType> _operationMap = new()
        {
            { "=", ExpressionType.Equal },
            { "==", ExpressionType.Equal },
            { "!=", ExpressionType.NotEqual },
            { "<>", ExpressionType.NotEqual },
            { ">", ExpressionType.GreaterThan },
            { ">=", ExpressionType.GreaterThanOrEqual },
            { "<", ExpressionType.LessThan },
            { "<=", ExpressionType.LessThanOrEqual },
            { "contains", ExpressionType.Call },
            { "startswith", ExpressionType.Call },
            { "endswith", ExpressionType.Call }
        };
        
        // converts string value to a primitive value using TypeConverter
        private static object? ConvertTo(string value, Type targetType, CultureInfo? cultureInfo = null)
        {
            var isNullable = Nullable.GetUnderlyingType(targetType) != null;

            // Handle empty string -> return null or default
            if (string.IsNullOrEmpty(value))
            {
                // Null or empty text becomes null for int? or string, and the default value for a
                // plain value type, so "" against an int property compares with 0.
                if (isNullable || !targetType.IsValueType)
                    return null;

                return Activator.CreateInstance(targetType);
            }

            var converter = TypeDescriptor.GetConverter(targetType);
            
            if (converter != null && converter.CanConvertFrom(typeof(string)))
            {
                try
                {
                    // The invariant culture applies unless a culture is passed, so "1.5" reads as
                    // one and a half for a double property whatever the machine's locale.
                    return converter.ConvertFrom(null, cultureInfo ?? CultureInfo.InvariantCulture, value);
                }
                catch (Exception exception)
                {
                    // A value that cannot be parsed is reported, not turned into null or the
                    // default, so "abc" compared against an int field fails instead of matching 0.
                    throw new ArgumentException($"Value '{value}' cannot be converted to type '{(Nullable.GetUnderlyingType(targetType) ?? targetType).Name}'.", exception);
                }
            }

            // When the converter cannot read strings, the value becomes null rather than raising
            // an error.
            return null;
        }
        
        public static Expression<Func<T, bool>> GeneratePredicate(
            Expression<Func<T, bool>> left, 
            ExpressionType operation, 
            Expression<Func<T, bool>> right)
        {
            // Each input lambda has its own parameter, so both bodies are rebound to this one to
            // make the combined lambda declare every parameter its body uses.
            var parameter = Expression.Parameter(typeof(T), "t");

            var newLeftExpr = new ReplaceParameterVisitor(left.Parameters[0], parameter).Visit(left.Body);
            var newRightExpr = new ReplaceParameterVisitor(right.Parameters[0], parameter).Visit(right.Body);

            // Only AndAlso and OrElse are accepted; the left predicate runs first, and the right
            // one may be skipped by short-circuiting.
            Expression combined = operation switch
            {
                ExpressionType.AndAlso => Expression.AndAlso(newLeftExpr, newRightExpr),
                ExpressionType.OrElse => Expression.OrElse(newLeftExpr, newRightExpr),
                _ => throw new ArgumentException($"Unsupported operation for combining predicates: '{operation}'.")
            };

            return Expression.Lambda<Func<T, bool>>(combined, parameter);
        }
        
        /// <summary>
        /// Resolves the text operator through the map and delegates to the ExpressionType overload;
        /// an unknown symbol throws before any property is looked up.
        /// </summary>
        public static Expression<Func<T, bool>> GeneratePredicate(string propertyName, string operation, object? value, bool isValueLeft = false)
        {
            if (!_operationMap.TryGetValue(operation, out var expressionType))
            {
                throw new ArgumentException($"Unsupported operation: '{operation}'.");
            }

            return GeneratePredicate(propertyName, expressionType, value, isValueLeft);
        }

        public static Expression<Func<T, bool>> GeneratePredicate(string propertyName, ExpressionType operation, object? value, bool isValueLeft = false)
        {
            // create parameter using type's name
            var type = typeof(T);
            // A type named Cow gives the parameter name "cow"; a name containing '<', as
            // compiler-generated names do, falls back to "t".
            var parameterName = type.Name.Contains('<') ? "t" : type.Name.ToLower();
            var parameter = Expression.Parameter(type, parameterName);

            // GetProperty matches the exact, case-sensitive name among public properties;
            // DataPredicateBuilder corrects the casing before it calls here.
            var property = type.GetProperty(propertyName);
            if (property == null)
            {
                throw new ArgumentException($"Property '{propertyName}' not found on type '{type.Name}'.");
            }

            var propertyExpression = Expression.Property(parameter, property);
            
            // convert value
            if (value is string stringValue)
            {
                value = ConvertTo(stringValue, property.PropertyType);
            }
            
            // When the value's runtime type differs from the property type, the constant is
            // wrapped in a conversion. For example, 5 boxed as int against an int? property
            // becomes Convert(5, int?), so both operands of the comparison have the same type. A
            // null value also takes this branch.
            Expression constantExpression = value?.GetType() != property.PropertyType 
                ? Expression.Convert(Expression.Constant(value), property.PropertyType)
                : Expression.Constant(value, property.PropertyType);

            var underlyingType = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;

            // isValueLeft swaps the operands, giving 5 > t.Age instead of t.Age > 5; the operator
            // itself is not mirrored.
            var left = isValueLeft ? constantExpression : propertyExpression;
            var right = isValueLeft ? propertyExpression : constantExpression;
            
            BinaryExpression? predicateBody = null;

            switch (operation)
            {
                case ExpressionType.Equal:
                    predicateBody = Expression.Equal(left, right);
                    break;

                case ExpressionType.NotEqual:
                    predicateBody = Expression.NotEqual(left, right);
                    break;

                case ExpressionType.GreaterThan:
                    // Each ordering operator needs a non-string type that implements IComparable,
                    // such as int, decimal or DateTime; a string or another type fails with the
                    // property named in the message.
                    if (underlyingType != typeof(string) && typeof(IComparable).IsAssignableFrom(underlyingType))
                    {
                        predicateBody = Expression.GreaterThan(left, right);
                    }
                    else
                    {
                        throw new ArgumentException($"Operator '{operation}' is not supported for property '{propertyName}' of type '{underlyingType.Name}'.");
                    }
                    break;

                case ExpressionType.GreaterThanOrEqual:
                    if (underlyingType != typeof(string) && typeof(IComparable).IsAssignableFrom(underlyingType))
                    {
                        predicateBody = Expression.GreaterThanOrEqual(left, right);
                    }
                    else
                    {
                        throw new ArgumentException($"Operator '{operation}' is not supported for property '{propertyName}' of type '{underlyingType.Name}'.");
                    }
                    break;

                case ExpressionType.LessThan:
                    if (underlyingType != typeof(string) && typeof(IComparable).IsAssignableFrom(underlyingType))
                    {
                        predicateBody = Expression.LessThan(left, right);
                    }
                    else
                    {
                        throw new ArgumentException($"Operator '{operation}' is not supported for property '{propertyName}' of type '{underlyingType.Name}'.");
                    }
                    break;

                case ExpressionType.LessThanOrEqual:
                    if (underlyingType != typeof(string) && typeof(IComparable).IsAssignableFrom(underlyingType))
                    {
                        predicateBody = Expression.LessThanOrEqual(left, right);
                    }
                    else
                    {
                        throw new ArgumentException($"Operator '{operation}' is not supported for property '{propertyName}' of type '{underlyingType.Name}'.");
                    }
                    break;

                default:
                    // Any other ExpressionType throws here, and no predicate is built.
                    throw new ArgumentException($"Unsupported operator: '{operation}'.");
            }

            return Expression.Lambda<Func<T, bool>>(predicateBody, parameter);
        }
    }
}

using System.Linq.Expressions;

namespace CalveFen.Data.LinqExpressionHelpers.Visitors;

/// <summary>
/// Traverses an expression tree and collects predicates for equality and inequality operations.
/// </summary>
public class PredicateExpressionVisitor : ExpressionVisitor
{
    /// <summary>
    /// Evaluates the given expression and returns a <see cref="PredicateExpressionVisitor"/> containing the parsed predicates.
    /// </summary>
    /// <param name="expression">The expression to evaluate.</param>
    /// <returns>A <see cref="PredicateExpressionVisitor"/> containing the parsed predicates.</returns>
    public static PredicateExpressionVisitor Evaluate(Expression expression)
    {
        PredicateExpressionVisitor visitor = new PredicateExpressionVisitor();
        visitor.Visit(expression);
        
        return visitor;
    }
    
    /// <summary>
    /// Gets the list of parsed predicates.
    /// </summary>
    public List<ParsedPredicate> Predicates { get; } = new List<ParsedPredicate>();

    /// <summary>
    /// Visits a binary expression and collects predicates for equality and inequality operations.
    /// </summary>
    /// <param name="node">The binary expression to visit.</param>
    /// <returns>The visited binary expression.</returns>
    protected override Expression VisitBinary(BinaryExpression node)
    {
        // Only the six comparison operators are collected; other binary nodes, such as AndAlso,
        // are still descended by the base visit, so every comparison nested under them is found.
        if (new []{ ExpressionType.Equal, ExpressionType.NotEqual, ExpressionType.GreaterThan, ExpressionType.GreaterThanOrEqual, ExpressionType.LessThan, ExpressionType.LessThanOrEqual }.Contains(node.NodeType))
        {
            object? value = null;
            ParsedPredicate predicate = new ParsedPredicate();
            predicate.Operator = node.NodeType;
            Expression left = StripConvert(node.Left);
            Expression right = StripConvert(node.Right);

            // When both sides are member accesses, the left one is taken as the property and the
            // right side is searched for constants. A captured variable is a value, not a property.
            if (left.NodeType == ExpressionType.MemberAccess && !ConstantExpressionVisitor.IsCapturedValue(left))
            {
                predicate.IsValueLeft = false;
                predicate.PropertyName = ((MemberExpression)left).Member.Name;
                ConstantExpressionVisitor visitor = ConstantExpressionVisitor.Evaluate(node.Right);
                // The value is kept only when the other side yields exactly one constant; zero or
                // several leave Value null, yet the predicate is still added.
                if (visitor.Constants.Count == 1)
                {
                    value = visitor.Constants[0];
                }
            }
            else if (right.NodeType == ExpressionType.MemberAccess && !ConstantExpressionVisitor.IsCapturedValue(right))
            {
                // IsValueLeft records operand order so that, for example, "5 < x.Age" can be read
                // as Age greater than 5.
                predicate.IsValueLeft = true;
                predicate.PropertyName = ((MemberExpression)right).Member.Name;
                ConstantExpressionVisitor visitor = ConstantExpressionVisitor.Evaluate(node.Left);
                if (visitor.Constants.Count == 1)
                {
                    value = visitor.Constants[0];
                }
            }

            predicate.Value = value;
            Predicates.Add(predicate);
        }

        // Descends into the operands too, so a comparison nested inside another comparison's
        // operand is also collected.
        return base.VisitBinary(node);
    }

    private static Expression StripConvert(Expression expression)
    {
        while (expression.NodeType == ExpressionType.Convert || expression.NodeType == ExpressionType.ConvertChecked)
        {
            expression = ((UnaryExpression)expression).Operand;
        }

        return expression;
    }

    /// <summary>
    /// Represents a parsed predicate extracted from an expression tree.
    /// </summary>
    public class ParsedPredicate
    {
        /// <summary>
        /// Gets or sets the name of the property being accessed.
        /// </summary>
        public string? PropertyName { get; set; }

        /// <summary>
        /// Gets or sets the value being compared.
        /// </summary>
        public object? Value { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the value is on the left.
        /// </summary>
        public bool IsValueLeft { get; set; }

        /// <summary>
        /// Gets or sets the expression type of the predicate.
        /// </summary>
        public ExpressionType Operator { get; set; }
    }
}

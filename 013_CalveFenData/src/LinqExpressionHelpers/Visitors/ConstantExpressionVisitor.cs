using System.Linq.Expressions;

namespace CalveFen.Data.LinqExpressionHelpers.Visitors
{
    /// <summary>
    /// Records the value of every constant node it meets, in the order visited.
    /// </summary>
    public class ConstantExpressionVisitor : ExpressionVisitor
    {
        public List<object?> Constants { get; } = [];

        public static ConstantExpressionVisitor Evaluate(Expression expression)
        {
            var result = new ConstantExpressionVisitor();
            result.Visit(expression);

            return result;
        }

        protected override Expression VisitConstant(ConstantExpression node)
        {
            Constants.Add(node.Value);

            return base.VisitConstant(node);
        }
    }
}

/*
 * Walks an expression tree and sets a flag once it meets a call to a method named OrderBy,
 * OrderByDescending, ThenBy or ThenByDescending. Matching is by method name only, so such a method
 * on any type counts, and the flag is never cleared.
 */
using System.Linq.Expressions;

namespace CalveFen.Data.LinqExpressionHelpers.Visitors
{
    public class OrderByExpressionVisitor : ExpressionVisitor
    {
        public bool HasOrderByExpression { get; private set; }

        public static OrderByExpressionVisitor Evaluate(Expression expression)
        {
            var result = new OrderByExpressionVisitor();
            result.Visit(expression);

            return result;
        }
        
        protected override Expression VisitMethodCall(MethodCallExpression node)
        {
            if (node.Method.Name.Equals("OrderBy") || node.Method.Name.Equals("OrderByDescending") || node.Method.Name.Equals("ThenBy") || node.Method.Name.Equals("ThenByDescending"))
            {
                HasOrderByExpression = true;
            }
            
            return base.VisitMethodCall(node);
        }
    }
}

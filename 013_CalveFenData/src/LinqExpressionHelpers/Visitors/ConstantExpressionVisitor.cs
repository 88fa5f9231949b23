using System.Linq.Expressions;

namespace CalveFen.Data.LinqExpressionHelpers.Visitors
{
    /// <summary>
    /// Records the value of every constant node and captured variable it meets, in the order visited.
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

        // A captured variable is recorded as the one value it reads, not as its closure object.
        protected override Expression VisitMember(MemberExpression node)
        {
            if (IsCapturedValue(node))
            {
                Constants.Add(Expression.Lambda(node).Compile().DynamicInvoke());

                return node;
            }

            return base.VisitMember(node);
        }

        // A member chain that starts at a constant (a captured local's closure) or at no instance (a
        // static member) reads a value, not a property of the compared entity.
        internal static bool IsCapturedValue(Expression expression)
        {
            if (expression.NodeType != ExpressionType.MemberAccess)
            {
                return false;
            }

            Expression? root = expression;
            while (root is MemberExpression member)
            {
                root = member.Expression;
            }

            return root == null || root.NodeType == ExpressionType.Constant;
        }
    }
}

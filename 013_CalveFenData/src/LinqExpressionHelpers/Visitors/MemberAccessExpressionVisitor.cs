/*
 * Collects the member of every member-access node in an expression tree, outermost first: t =>
 * t.Address.City gives City, then Address, because each node is recorded before its inner
 * expression is visited.
 */
using System.Linq.Expressions;
using System.Reflection;

namespace CalveFen.Data.LinqExpressionHelpers.Visitors
{
    public class MemberAccessExpressionVisitor : ExpressionVisitor
    {
        public List<MemberInfo> MemberInfos { get; } = [];

        public static MemberAccessExpressionVisitor Evaluate(Expression expression)
        {
            var result = new MemberAccessExpressionVisitor();
            result.Visit(expression);

            return result;
        }

        protected override Expression VisitMember(MemberExpression node)
        {
            MemberInfos.Add(node.Member);

            return base.VisitMember(node);
        }
    }
}

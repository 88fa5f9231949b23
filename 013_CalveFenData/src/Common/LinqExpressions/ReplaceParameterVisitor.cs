/*
 * Rewrites an expression tree by swapping one parameter node for another; matching is by
 * reference, so a different parameter that shares its name and type is left untouched.
 */
using System.Linq.Expressions;

namespace CalveFen.Data.Common.LinqExpressions;

internal class ReplaceParameterVisitor : ExpressionVisitor
{
    private readonly ParameterExpression _oldParameter;
    private readonly ParameterExpression _newParameter;

    public ReplaceParameterVisitor(ParameterExpression oldParameter, ParameterExpression newParameter)
    {
        _oldParameter = oldParameter;
        _newParameter = newParameter;
    }

    protected override Expression VisitParameter(ParameterExpression node)
    {
        return ReferenceEquals(node, _oldParameter) ? _newParameter : base.VisitParameter(node);
    }
}

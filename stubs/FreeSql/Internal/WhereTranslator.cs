// Stand-in for FreeSql's expression translation (FreeSql is not served here): entity lambdas to SQLite text.
using System;
using System.Linq.Expressions;

namespace FreeSql.Internal
{
    public static class WhereTranslator
    {
        /// <summary>
        /// Comparisons, AND, OR and null checks on the entity's members; every part that does not
        /// use the entity is evaluated and written as a literal.
        /// </summary>
        public static string Translate(Expression node, ParameterExpression entity)
        {
            if (node is MemberExpression member && member.Expression == entity) return "a." + member.Member.Name;
            if (node is UnaryExpression unary && node.NodeType == ExpressionType.Convert && Uses(unary.Operand, entity)) return Translate(unary.Operand, entity);
            if (node is BinaryExpression binary)
            {
                if (IsNull(binary.Right)) return $"({Translate(binary.Left, entity)} IS {(node.NodeType == ExpressionType.Equal ? "" : "NOT ")}NULL)";
                return $"({Translate(binary.Left, entity)} {Operator(node.NodeType)} {Translate(binary.Right, entity)})";
            }
            // Any other use of the entity, such as a method call on one of its members, throws
            // here. FreeSql's own parser translates many such calls, for example string Contains
            // into LIKE.
            if (Uses(node, entity)) throw new NotSupportedException("Not translated: " + node);
            return SqliteValues.ToLiteral(Expression.Lambda(node).Compile().DynamicInvoke());
        }

        private static string Operator(ExpressionType type)
        {
            switch (type)
            {
                case ExpressionType.AndAlso: return "AND";
                case ExpressionType.OrElse: return "OR";
                case ExpressionType.Equal: return "=";
                case ExpressionType.NotEqual: return "<>";
                case ExpressionType.GreaterThan: return ">";
                case ExpressionType.GreaterThanOrEqual: return ">=";
                case ExpressionType.LessThan: return "<";
                case ExpressionType.LessThanOrEqual: return "<=";
                default: throw new NotSupportedException("Not translated: " + type);
            }
        }

        private static bool IsNull(Expression node)
        {
            return node is ConstantExpression constant && constant.Value == null;
        }

        private static bool Uses(Expression node, ParameterExpression entity)
        {
            var finder = new ParameterFinder(entity);
            finder.Visit(node);
            return finder.Found;
        }

        private class ParameterFinder : ExpressionVisitor
        {
            private readonly ParameterExpression _entity;

            public ParameterFinder(ParameterExpression entity)
            {
                _entity = entity;
            }

            public bool Found { get; private set; }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                Found |= node == _entity;
                return node;
            }
        }
    }
}

/*
 * Collects the distinct member names an expression tree reads from a given type. A private
 * ExpressionVisitor walks the whole tree and records each member access whose reflected type is
 * the target type or derives from it. The two public overloads differ only in how the target type
 * is passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace FOG.Common.Utilities
{
    /// <summary>
    /// Based on an article about taking first steps with C# expression trees.
    /// 
    /// There it is 'GetPropertyNames()' that is explained and developed. This extension method
    /// implements part of the mentioned functionality
    /// </summary>
    public static class ExpressionAnalysisSupportExtension
    {
        private class ExpressionMembersVisitor : ExpressionVisitor
        {
            public ExpressionMembersVisitor(Type typeOfInterest)
            {
                UniqueMemberNames = new HashSet<string>();
                TypeOfInterest = typeOfInterest;
            }
            public Type TypeOfInterest { get; private set; } 
            public HashSet<string> UniqueMemberNames { get; private set; }

            protected override Expression VisitMember(MemberExpression node)
            {
                var memberName = node.Member.Name;
                // IsAssignableFrom also admits derived types; for x => x.Address.City with target
                // Person, Address is recorded but City is not, because City's reflected type is
                // Address.
                if (TypeOfInterest.IsAssignableFrom(node.Member.ReflectedType))
                {
                    if (!UniqueMemberNames.Contains(memberName))
                    {
                        UniqueMemberNames.Add(memberName);
                    }
                }

                // Calling the base continues into the member's owner expression, so every link of
                // a chained access is visited.
                return base.VisitMember(node);
            }
        }

        public static string[] GetPropertyNames(this Expression expression, Type targetType)
        {
            ExpressionMembersVisitor expressionMembersVisitor = new ExpressionMembersVisitor(targetType);
            expressionMembersVisitor.Visit(expression);
            return expressionMembersVisitor.UniqueMemberNames.ToArray();
        }

        public static string[] GetPropertyNames<T>(this Expression expression)
        {
            ExpressionMembersVisitor expressionMembersVisitor = new ExpressionMembersVisitor(typeof(T));
            expressionMembersVisitor.Visit(expression);
            return expressionMembersVisitor.UniqueMemberNames.ToArray();
        }
    }
}

/*
 * Chooses an IPropertyAccessor for a property-selecting lambda by peeling off the lambda wrapper
 * and any conversions until it reaches a member access. A property read directly from the
 * parameter gets a plain reflection accessor, and one reached through another member gets a
 * NestedPropertyAccessor built from the whole original lambda.
 */
using System;
using System.Linq.Expressions;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public static class PropertyAccessorFactory
    {
        public static IPropertyAccessor Factory(LambdaExpression lambdaExpression)
        {
            var expression = (Expression)lambdaExpression;
            var repeat = false;
            // The loop ends only through a return, or when an unhandled node type sets repeat and
            // control falls to the exception below. Example: x => (object)x.Volume goes Lambda,
            // then Convert, then a member access on the parameter, giving a
            // PropertyInfoPropertyAccessor; x => x.Audio.Volume reaches a member access whose
            // inner expression is another member access, giving a NestedPropertyAccessor.
            while (!repeat)
            {
                switch (expression.NodeType)
                {
                    case ExpressionType.Convert:
                        expression = ((UnaryExpression)expression).Operand;
                        break;
                    case ExpressionType.Lambda:
                        expression = ((LambdaExpression)expression).Body;
                        break;
                    case ExpressionType.MemberAccess:
                        var memberExpression = (MemberExpression)expression;

                        // A conversion of the parameter, as in ((IFoo)x).Bar, still counts as
                        // direct access, because the property can then be read on the target
                        // itself.
                        if (memberExpression.Expression.NodeType != ExpressionType.Parameter &&
                            memberExpression.Expression.NodeType != ExpressionType.Convert)
                        {
                            //accessing a member of a field or property, eg. Settings.Default.SetField
                            return new NestedPropertyAccessor(lambdaExpression);
                        }

                        // Casts the member to PropertyInfo, so a lambda that selects a field
                        // throws InvalidCastException.
                        return new PropertyInfoPropertyAccessor((System.Reflection.PropertyInfo)memberExpression.Member);
                    default:
                        repeat = true;
                        break;
                }
            }

            throw new Exception("Something went wrong");
        }
    }
}

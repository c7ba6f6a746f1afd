/*
 * Gives read and write access to a property reached through a chain of member accesses in a
 * lambda, such as x => x.Audio.Device.Volume, by splitting the chain into its last property and
 * the path that leads to the object owning it. The constructor takes the PropertyInfo of the last
 * member and compiles a second lambda that walks from the lambda's parameter to that owner, here x
 * => x.Audio.Device. GetValue and SetValue first run that compiled delegate on the given target
 * and then read or write the property on the object it returns, so each call walks the chain again
 * against the target's current state. Name, PropertyType and the other metadata all describe the
 * last property, not the root object.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public class NestedPropertyAccessor : IPropertyAccessor
    {
        /// <summary>
        /// Compiled from the rewritten lambda and kept as a plain Delegate because its parameter
        /// and result types are known only at runtime, so it can only be called through
        /// DynamicInvoke.
        /// </summary>
        private readonly Delegate getTargetInstance;
        private readonly PropertyInfo targetPropertyInfo;

        public string Name
        {
            get { return targetPropertyInfo.Name; }
        }

        public bool CanWrite
        {
            get { return targetPropertyInfo.CanWrite; }
        }

        public bool CanRead
        {
            get { return targetPropertyInfo.CanRead; }
        }

        public Type PropertyType
        {
            get { return targetPropertyInfo.PropertyType; }
        }

        public object DeclaringType
        {
            get { return targetPropertyInfo.DeclaringType; }
        }

        public NestedPropertyAccessor(LambdaExpression lambdaExpression)
        {
            // The property is taken from the original lambda before the lambda is rewritten,
            // because the rewritten one ends at the owner rather than at the property.
            targetPropertyInfo = GetPropertyInfo(lambdaExpression);
            getTargetInstance = CreateGetTargetLambdaExpression(lambdaExpression)
                .Compile();
        }

        public void SetValue(object target, object value, object[] index)
        {
            // The target has to fit the lambda's single parameter type, since DynamicInvoke checks
            // the argument against the delegate's signature.
            var t = getTargetInstance.DynamicInvoke(target);
            targetPropertyInfo.SetValue(t, value, index);
        }

        public object GetValue(object target, object[] index)
        {
            var t = getTargetInstance.DynamicInvoke(target);

            return targetPropertyInfo.GetValue(t, index);
        }

        /// <summary>
        /// Accepts a body that is either a member access or a unary node wrapping one, which is how
        /// a conversion such as boxing shows up in x =&gt; (object)x.Count; any other body, or a
        /// member that is a field, makes a cast throw InvalidCastException.
        /// </summary>
        public static PropertyInfo GetPropertyInfo(Expression property )
        {
            var lambdaExpression = (LambdaExpression) property;
            MemberExpression member = lambdaExpression.Body is UnaryExpression ? (MemberExpression) ((UnaryExpression) lambdaExpression.Body).Operand : (MemberExpression) lambdaExpression.Body;
            return (PropertyInfo) member.Member;
        }

        private LambdaExpression CreateGetTargetLambdaExpression(LambdaExpression lambdaExpression)
        {
            // Both branches find the outermost member access, either directly or under a unary
            // wrapper, and rewrite only when that access does not sit straight on the parameter;
            // otherwise the lambda comes back unchanged.
            if (lambdaExpression.Body.NodeType == ExpressionType.MemberAccess)
            {
                var memberExpression = lambdaExpression.Body as MemberExpression;
                var memberAccessBody = memberExpression;

                if (memberAccessBody.Expression.NodeType != ExpressionType.Parameter)
                {
                    var accessParameterExpression = GetParameterExpression(memberAccessBody.Expression);

                    if (accessParameterExpression != null)
                    {
                        // The new lambda keeps the original parameter and uses the owner
                        // expression as its body, so x => (object)x.A.B becomes x => x.A.
                        lambdaExpression = Expression.Lambda(
                            memberAccessBody.Expression,
                            accessParameterExpression);
                    }
                }
            }
            else
            {
                MemberExpression memberAccessBody = lambdaExpression.Body is UnaryExpression
                    ? (MemberExpression) ((UnaryExpression) lambdaExpression.Body).Operand
                    : (MemberExpression) lambdaExpression.Body;

                if (memberAccessBody.Expression.NodeType != ExpressionType.Parameter)
                {
                    var accessParameterExpression = GetParameterExpression(memberAccessBody.Expression);

                    if (accessParameterExpression != null)
                    {
                        lambdaExpression = Expression.Lambda(
                            memberAccessBody.Expression,
                            accessParameterExpression);
                    }
                }
            }

            return lambdaExpression;
        }

        /// <summary>
        /// Follows the chain inward through member accesses only; a chain rooted in anything else,
        /// such as a method call, a conversion or a constant, yields null, and the caller then
        /// keeps the original lambda.
        /// </summary>
        private ParameterExpression GetParameterExpression(Expression expression)
        {
            while (expression.NodeType == ExpressionType.MemberAccess)
            {
                expression = ((MemberExpression) expression).Expression;
            }

            if (expression.NodeType == ExpressionType.Parameter)
            {
                return (ParameterExpression) expression;
            }

            return null;
        }
    }
}

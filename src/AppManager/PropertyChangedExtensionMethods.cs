/*
 * Provides an extension on PropertyChangedEventHandler that updates a backing field and raises
 * PropertyChanged with a property name taken from a lambda such as () => this.Name. It returns
 * false and raises nothing when the new value equals the old one; otherwise it stores the value
 * and returns true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace APPManager
{
    public static class PropertyChangedExtensionMethods
    {
        public static bool ChangeAndNotify<T>(this PropertyChangedEventHandler handler, ref T field, T value, Expression<Func<T>> memberExpression)
        {
            if (memberExpression == null)
            {
                throw new ArgumentNullException("memberExpression");
            }
            // The lambda body must be a member access; anything else, such as a method call,
            // throws ArgumentException.
            MemberExpression body = memberExpression.Body as MemberExpression;
            if (body == null)
            {
                throw new ArgumentException("Lambda must return a property.");
            }
            // Uses the default comparer for T, so for reference types without overridden Equals
            // this compares references.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            // The sender is recovered by compiling and invoking the owner expression, which works
            // only when it is a constant such as this. For a static member or one reached through
            // a captured local, the field is still set and true returned, but no event is raised.
            var vmExpression = body.Expression as ConstantExpression;
            if (vmExpression != null)
            {
                LambdaExpression lambda = System.Linq.Expressions.Expression.Lambda(vmExpression, new ParameterExpression[0]);
                Delegate @delegate = lambda.Compile();
                Object sender = @delegate.DynamicInvoke(new Object[0]);
                if (handler != null)
                {
                    handler(sender, new PropertyChangedEventArgs(body.Member.Name));
                }
            }
            return true;
        }
    }
}

/*
 * Raises property-change notifications, taking the property name from a lambda such as () => Speed
 * instead of a string literal.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel;

namespace Obledex.CSharp
{
    public static class PropertyHelper
    {
        public static void PropertyChanged<T>(PropertyChangedEventHandler propertyChanged, object sender, Expression<Func<T>> propertyExpression)
        {
            if (propertyChanged != null)
            {
                propertyChanged(sender, new PropertyChangedEventArgs(GetPropertyName(propertyExpression)));
            }
        }

        public static string GetPropertyName<T>(Expression<Func<T>> exp)
        {
            // Throws InvalidCastException if the lambda body is not a member access, e.g. () => a
            // + b.
            MemberExpression body = (MemberExpression)exp.Body;
            return body.Member.Name;
        }
    }
}

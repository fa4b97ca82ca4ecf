using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace FOG.Common.Utilities
{
    /// <summary>
    /// Property names from expressions and property setters that raise the change events.
    /// </summary>
    public static class PropertyChangeSupportExtensions
    {
        /// <summary>
        /// Name of the property the expression reads, such as "InletId" for item => item.InletId.
        /// </summary>
        public static string GetPropertyName<T>(Expression<Func<T, object>> propertyExpression)
        {
            return GetMember(propertyExpression.Body).Member.Name;
        }

        /// <summary>
        /// The descriptor of the property the expression reads, for sorting bound lists.
        /// </summary>
        public static PropertyDescriptor GetProperty<T, TProperty>(Expression<Func<T, TProperty>> propertyExpression)
        {
            return TypeDescriptor.GetProperties(typeof(T))[GetMember(propertyExpression.Body).Member.Name];
        }

        /// <summary>
        /// Sets a property through the setter when the value differs from the old one, raising
        /// PropertyChanging before and PropertyChanged after; the sender is the object whose
        /// property the expression reads.
        /// </summary>
        public static void SetPropertyValue<TValue>(this PropertyChangedEventHandler propertyChanged,
            PropertyChangingEventHandler propertyChanging, TValue value,
            Expression<Func<TValue>> oldValueExpression, Action<TValue> setter)
        {
            SetPropertyValue(propertyChanged, propertyChanging, value,
                GetMember(oldValueExpression.Body).Member.Name, oldValueExpression, setter);
        }

        public static void SetPropertyValue<TValue>(this PropertyChangedEventHandler propertyChanged,
            PropertyChangingEventHandler propertyChanging, TValue value, string propertyName,
            Expression<Func<TValue>> oldValueExpression, Action<TValue> setter)
        {
            TValue oldValue = oldValueExpression.Compile()();
            if (Equals(oldValue, value))
            {
                return;
            }
            object sender = GetSender(oldValueExpression.Body);
            if (propertyChanging != null)
            {
                propertyChanging(sender, new PropertyChangingEventArgs(propertyName));
            }
            setter(value);
            if (propertyChanged != null)
            {
                propertyChanged(sender, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static MemberExpression GetMember(Expression body)
        {
            var unary = body as UnaryExpression;
            if (unary != null)
            {
                body = unary.Operand;
            }
            var member = body as MemberExpression;
            if (member == null)
            {
                throw new ArgumentException("The expression doesn't read a property.");
            }
            return member;
        }

        private static object GetSender(Expression body)
        {
            Expression owner = GetMember(body).Expression;
            return owner == null ? null : Expression.Lambda<Func<object>>(Expression.Convert(owner, typeof(object))).Compile()();
        }
    }
}

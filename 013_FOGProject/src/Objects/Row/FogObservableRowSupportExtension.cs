/*
 * Extension helpers for observable rows. They set a property only when its value actually changes,
 * raising PropertyChanging before the setter runs and PropertyChanged after it.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel;

namespace FOG.Project.Objects.Row
{
    public static class FogObservableRowSupportExtension
    {
        private static readonly FogRowValueComparer ValueComparer = new FogRowValueComparer();

        /// <summary>
        /// The property name and the event sender both come from the lambda. It must be a member
        /// access on a constant, such as () =&gt; Name inside an instance; otherwise the
        /// ConstantExpression cast yields null and .Value throws.
        /// </summary>
        public static void SetPropertyValue<T>(this PropertyChangedEventHandler postHandler, PropertyChangingEventHandler preHandler, T newValue, object oldValue, Expression<Func<T>> propertyNameExpression, Action<T> setter)
        {
            T realNewValue = newValue;
            // Equal values return early, so no events are raised and the setter is not called.
            if (ValueComparer.AreEqualValues(oldValue, realNewValue))
                return;

            var expression = propertyNameExpression.GetMemberExpression();
            var propertyName = expression.Member.Name;
            var owner = (expression.Expression as ConstantExpression).Value;

            var changing = preHandler;
            if (changing != null)
                changing(owner, new PropertyChangingEventArgs(propertyName));

            setter(realNewValue);

            var changed = postHandler;
            if (changed != null)
                changed(owner, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The formatter turns the public value into the stored representation before the
        /// comparison. The event name still comes from the outer property.
        /// </summary>
        public static void SetPropertyValue<TOuter, TInner>(this PropertyChangedEventHandler postHandler, PropertyChangingEventHandler preHandler, TOuter newValue, TInner oldValue, Expression<Func<TOuter>> propertyNameExpression, Action<TInner> setter, Func<TOuter, TInner> formatter)
        {
            TInner realNewValue = formatter(newValue);
            if (ValueComparer.AreEqualValues(oldValue, realNewValue))
                return;

            var expression = propertyNameExpression.GetMemberExpression();
            var propertyName = expression.Member.Name;
            var owner = (expression.Expression as ConstantExpression).Value;

            var changing = preHandler;
            if (changing != null)
                changing(owner, new PropertyChangingEventArgs(propertyName));

            setter(realNewValue);

            var changed = postHandler;
            if (changed != null)
                changed(owner, new PropertyChangedEventArgs(propertyName));
        }

        private static MemberExpression GetMemberExpression<T>(this Expression<Func<T>> propertyExpression)
        {
            MemberExpression memberExpression = propertyExpression.Body as MemberExpression;
            if (memberExpression == null)
            {
                // This unwraps a conversion node, such as a boxing Convert, that the compiler puts
                // around the member access.
                memberExpression = (propertyExpression.Body as UnaryExpression).Operand as MemberExpression;
            }
            return memberExpression;
        }
    }
}

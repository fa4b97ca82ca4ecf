/*
 * Abstract base for parameter buffers that report property changes through both PropertyChanging
 * and PropertyChanged, passing setter work to a shared SetPropertyValue helper.
 */
using FOG.Common.Utilities;
using FOG.Interfaces;
using System;
using System.ComponentModel;

namespace FOG.Project.Objects.PocoParameters
{
    public abstract class PocoParameterBuffer : IPocoParameterBuffer, INotifyPropertyChanged, INotifyPropertyChanging
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public event PropertyChangingEventHandler PropertyChanging;

        protected virtual void SetPropertyValue<TValue>(TValue value,
        System.Linq.Expressions.Expression<Func<TValue>> oldValueExpression,
        Action<TValue> setter)
        {
            // Both event delegates are handed to the helper at call time, so it sees the current
            // subscribers.
            PropertyChanged.SetPropertyValue<TValue>(
               PropertyChanging, value, oldValueExpression, setter);
        }

        protected virtual void SetPropertyValue<TValue>(TValue value,
        string propertyName,
        System.Linq.Expressions.Expression<Func<TValue>> oldValueExpression,
        Action<TValue> setter)
        {
            // This overload passes an explicit property name, unlike the expression-only overload
            // above.
            PropertyChanged.SetPropertyValue<TValue>(
               PropertyChanging, value, propertyName, oldValueExpression, setter);
        }
    }
}

/*
 * A special field value that accepts only values of type T within an inclusive range, and has a
 * fixed default.
 */
using System;

namespace FOG.Project
{
    using FOG.Interfaces;
    public sealed class DefaultInterval<T> : SpecialFieldValue<T> where T : IComparable
    {
        private readonly T m_minValue;
        private readonly T m_maxValue;

        public DefaultInterval(T minValue, T maxValue, T defaultValue) : base(defaultValue, SpecialFieldValueType.Interval)
        {
            m_minValue = minValue;
            m_maxValue = maxValue;
        }

        /// <summary>
        /// Both bounds are inclusive: with bounds 1 and 10, the values 1 and 10 pass and 11 fails.
        /// A non-T value, including null, or a CompareTo that throws gives false.
        /// </summary>
        public override bool ValidateValue(object value)
        {
            if (!(value is T))
            {
                return false;
            }
            try
            {
                return m_minValue.CompareTo(value) <= 0 &&
                    m_maxValue.CompareTo(value) >= 0;
            }
            catch
            {
                return false;
            }
        }
    }
}

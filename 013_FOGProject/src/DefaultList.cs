/*
 * A special field value limited to a fixed list of items, whose default is the item at the given
 * index. The list is also exposed untyped for display.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project
{
    using FOG.Interfaces;
    public sealed class DefaultList<T> : SpecialFieldValue<T>, IDefaultList
    {
        private readonly List<T> m_list;
        /// <summary>
        /// defaultValueIndex must lie inside the list, or the indexer throws before the object
        /// exists.
        /// </summary>
        public DefaultList(List<T> list, int defaultValueIndex) : base(list[defaultValueIndex], SpecialFieldValueType.List)
        {
            m_list = list;
        }

        /// <summary>
        /// Unwraps a displayed value and converts it to T, unless T is itself a displayed type. It
        /// then returns the first list item whose own unwrapped value equals the result: input "5"
        /// with T int matches the item 5. Conversion failures, including null input for a value
        /// type, become false.
        /// </summary>
        public override bool TryConvert(object value, out object resultValue)
        {
            try
            {
                object preparedValue = value is IDisplayedValue ? (value as IDisplayedValue).Value : value;
                preparedValue = typeof(IDisplayedValue).IsAssignableFrom(typeof(T)) ?
                    preparedValue :
                    Convert.ChangeType(preparedValue, typeof(T));


                foreach (var item in m_list)
                {
                    var innnerValue = item is IDisplayedValue ? (item as IDisplayedValue).Value : item;
                    if (object.Equals(innnerValue, preparedValue))
                    {
                        resultValue = item;
                        return true;
                    }
                }
            }
            catch
            {
            }
            resultValue = null;
            return false;
        }

        /// <summary>
        /// Unlike TryConvert, compares the raw value with the items themselves, with no unwrapping
        /// or conversion.
        /// </summary>
        public override bool ValidateValue(object value)
        {
            return m_list.Any(item => object.Equals(item, value));
        }

        public IList List
        {
            get { return m_list; }
        }
    }
}

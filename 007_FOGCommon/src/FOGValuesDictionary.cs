/*
 * Stores named values in one dictionary and reads them back converted to the asked type through
 * ConvertValue, which casts, parses enums and otherwise uses Convert.ChangeType with the invariant
 * culture. The getters that take a default go through Get or GetList and TryConvert, which turn
 * format, cast and overflow failures into that default. GetNullable and GetListStrict let such
 * failures through. Copies share the stored value objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using FOG.Interfaces;

namespace FOG.Common
{
    /// <summary>
    /// Named values (as read from rows or given for validation) with typed getters. A value that
    /// is missing, null or can't be read as the type asked for gives the default passed in.
    /// A list value holds one entry per associated object.
    /// </summary>
    public class FOGValuesDictionary : IFOGValuesDictionary
    {
        /// <summary>
        /// Names are compared case-sensitively, the default comparer for strings.
        /// </summary>
        private readonly Dictionary<string, object> m_values = new Dictionary<string, object>();

        public FOGValuesDictionary()
        {
        }

        /// <summary>
        /// Fills the dictionary from name, value, name, value, ...
        /// </summary>
        public FOGValuesDictionary(object[] namesAndValues)
        {
            if (namesAndValues == null)
            {
                return;
            }
            // An odd length would leave a name without a value. A later pair with the same name
            // overwrites an earlier one, and a name that is not a string throws
            // InvalidCastException from the cast.
            if (namesAndValues.Length % 2 != 0)
            {
                throw new ArgumentException("Names and values must come in pairs", "namesAndValues");
            }
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                m_values[(string)namesAndValues[i]] = namesAndValues[i + 1];
            }
        }

        public void AddDictionary(IFOGValuesDictionary otherDictionary)
        {
            if (otherDictionary == null)
            {
                return;
            }
            // Names already present are overwritten with the other dictionary's values; the value
            // objects are shared, not copied.
            foreach (string key in otherDictionary.Keys)
            {
                m_values[key] = otherDictionary[key];
            }
        }

        public bool GetBoolean(string name, bool defaultValue)
        {
            return Get(name, defaultValue);
        }

        public double GetDouble(string name, double defaultValue)
        {
            return Get(name, defaultValue);
        }

        public double GetDouble(string name)
        {
            // A missing name throws KeyNotFoundException; no default applies here.
            return Convert.ToDouble(m_values[name], CultureInfo.InvariantCulture);
        }

        public int GetInteger(string name, int defaultValue)
        {
            return Get(name, defaultValue);
        }

        public IList<short> GetShortList(string name, short defaultValue)
        {
            return GetList(name, defaultValue);
        }

        public IList<double> GetDoubleList(string name, double defaultValue)
        {
            return GetList(name, defaultValue);
        }

        public short GetShort(string name, short defaultValue)
        {
            return Get(name, defaultValue);
        }

        public short GetShort(string name)
        {
            return Convert.ToInt16(m_values[name], CultureInfo.InvariantCulture);
        }

        public T? GetNullable<T>(string name) where T : struct
        {
            object value;
            // Missing, null and DBNull all give null; a value that cannot be converted throws.
            if (!m_values.TryGetValue(name, out value) || value == null || value is DBNull)
            {
                return null;
            }
            return (T)ConvertValue(value, typeof(T));
        }

        /// <summary>
        /// Every entry of the list value converted to the type; a null entry gives the type's
        /// default. Throws when the name is missing or its value is no list.
        /// </summary>
        public IList<T> GetListStrict<T>(string name)
        {
            // A missing name throws KeyNotFoundException here.
            var values = m_values[name] as IEnumerable;
            // A string is enumerable as chars, so it is refused as a list.
            if (values == null || m_values[name] is string)
            {
                throw new InvalidCastException(string.Format("Value '{0}' is not a list", name));
            }
            var result = new List<T>();
            foreach (object value in values)
            {
                result.Add(value == null || value is DBNull ? default(T) : (T)ConvertValue(value, typeof(T)));
            }
            return result;
        }

        public ICollection<string> Keys
        {
            get { return m_values.Keys; }
        }

        public bool ContainsKey(string name)
        {
            return m_values.ContainsKey(name);
        }

        public IFOGValuesDictionary MakeShallowCopy()
        {
            var copy = new FOGValuesDictionary();
            copy.AddDictionary(this);
            return copy;
        }

        /// <summary>
        /// The value of that name; null when there is none.
        /// </summary>
        public object this[string name]
        {
            get
            {
                object value;
                // Unlike the inner dictionary, a missing name gives null instead of throwing, so
                // null does not tell a missing name from a stored null.
                return m_values.TryGetValue(name, out value) ? value : null;
            }
            set { m_values[name] = value; }
        }

        private T Get<T>(string name, T defaultValue)
        {
            object value;
            if (!m_values.TryGetValue(name, out value))
            {
                return defaultValue;
            }
            // 70000 read with GetShort overflows and gives the default; "12" read with GetInteger
            // gives 12.
            return TryConvert(value, defaultValue);
        }

        private IList<T> GetList<T>(string name, T defaultValue)
        {
            var result = new List<T>();
            object value;
            // A missing or null value gives an empty list, not a list holding the default.
            if (!m_values.TryGetValue(name, out value) || value == null)
            {
                return result;
            }
            var values = value as IEnumerable;
            // A single value, a string included, becomes a one-entry list: "abc" read with
            // GetShortList(name, -1) gives [-1].
            if (values == null || value is string)
            {
                result.Add(TryConvert(value, defaultValue));
                return result;
            }
            // Each entry converts on its own: {1, null, "x"} read with GetDoubleList(name, 0)
            // gives [1, 0, 0].
            foreach (object item in values)
            {
                result.Add(TryConvert(item, defaultValue));
            }
            return result;
        }

        private static T TryConvert<T>(object value, T defaultValue)
        {
            // Null and DBNull give the default without trying a conversion.
            if (value == null || value is DBNull)
            {
                return defaultValue;
            }
            // Other exceptions pass through, such as the ArgumentException Enum.Parse throws for a
            // text that names no member.
            try
            {
                return (T)ConvertValue(value, typeof(T));
            }
            catch (FormatException)
            {
                return defaultValue;
            }
            catch (InvalidCastException)
            {
                return defaultValue;
            }
            catch (OverflowException)
            {
                return defaultValue;
            }
        }

        private static object ConvertValue(object value, Type type)
        {
            // A nullable target converts to its underlying type, so int? accepts the same inputs
            // as int.
            Type targetType = Nullable.GetUnderlyingType(type) ?? type;
            if (targetType.IsInstanceOfType(value))
            {
                // A value already of the target type is returned unchanged, with no culture
                // involved.
                return value;
            }
            if (targetType.IsEnum)
            {
                // Enum texts are parsed ignoring case. Numbers are first converted to the enum's
                // underlying type, so 3L becomes the int 3 for an int-based enum before
                // Enum.ToObject.
                return value is string
                    ? Enum.Parse(targetType, (string)value, true)
                    : Enum.ToObject(targetType, Convert.ChangeType(value, Enum.GetUnderlyingType(targetType), CultureInfo.InvariantCulture));
            }
            // The invariant culture makes "2.5" read as 2.5 whatever the machine's culture is.
            return Convert.ChangeType(value, targetType, CultureInfo.InvariantCulture);
        }
    }
}

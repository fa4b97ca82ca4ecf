using System;
using System.Collections;
using System.Collections.Generic;

namespace FOG.Common
{
    /// <summary>
    /// Pairs of a value and its text synonym, looked up either way. A value or text that was not
    /// added gives the default of the other side.
    /// </summary>
    public class FOGStringSynonymDictionary<T> : IEnumerable<KeyValuePair<T, string>>
    {
        private readonly Dictionary<T, string> m_stringByType = new Dictionary<T, string>();
        private readonly Dictionary<string, T> m_typeByString;

        public FOGStringSynonymDictionary(bool ignoreCase)
            : this(default(T), null, ignoreCase)
        {
        }

        /// <param name="defaultTypeSynonym">The value given for a text that was not added.</param>
        /// <param name="defaultStringSynonym">The text given for a value that was not added.</param>
        /// <param name="ignoreCase">Texts are compared ignoring case.</param>
        public FOGStringSynonymDictionary(T defaultTypeSynonym, string defaultStringSynonym, bool ignoreCase)
        {
            DefaultTypeSynonym = defaultTypeSynonym;
            DefaultStringSynonym = defaultStringSynonym;
            m_typeByString = new Dictionary<string, T>(ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);
        }

        public T DefaultTypeSynonym { get; set; }

        public string DefaultStringSynonym { get; set; }

        public int Count
        {
            get { return m_stringByType.Count; }
        }

        /// <summary>
        /// Adds the pair; a value or text added again takes the new partner.
        /// </summary>
        public void Add(T value, string synonym)
        {
            m_stringByType[value] = synonym;
            if (synonym != null)
            {
                m_typeByString[synonym] = value;
            }
        }

        public string GetByTypeSynonym(T value)
        {
            string synonym;
            return value != null && m_stringByType.TryGetValue(value, out synonym) ? synonym : DefaultStringSynonym;
        }

        public T GetByStringSynonym(string synonym)
        {
            T value;
            return synonym != null && m_typeByString.TryGetValue(synonym, out value) ? value : DefaultTypeSynonym;
        }

        public IEnumerator<KeyValuePair<T, string>> GetEnumerator()
        {
            return m_stringByType.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

/*
 * Pairs display names with values and keeps lookups in both directions, preserving the constructor
 * order for listing.
 */
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.GUI
{
    public class NamedItem<T>
    {
        public NamedItem(string name, T value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public T Value { get; private set; }
    }

    public class NamedItemEquivalencyCollection<T>
    {
        private readonly Dictionary<T, string> m_valueNames;
        private readonly Dictionary<string,T> m_nameValues;
        private readonly List<NamedItem<T>> m_items;

        public NamedItemEquivalencyCollection(params NamedItem<T>[] items)
        {
            m_items = new List<NamedItem<T>>(items);
            // Building both dictionaries throws ArgumentException on a repeated value or name, and
            // ArgumentNullException on a null name or null value.
            m_valueNames = m_items.ToDictionary(s => s.Value, s => s.Name);
            m_nameValues = m_items.ToDictionary(s => s.Name, s => s.Value);
        }

        public T GetTypeByName(string name)
        {
            // A null name is handled here because Dictionary lookups reject null keys; an unknown
            // name gives default(T).
            if (name==null)
            {
                return default(T);
            }

            T result;
            m_nameValues.TryGetValue(name, out result);
            return result;
        }

        public string GetNameByType(T type)
        {
            string result;
            // An unknown value yields a null name.
            m_valueNames.TryGetValue(type, out result);
            return result;
        }

        public IEnumerable<NamedItem<T>> GetAllItems()
        {
            return m_items;
        }

        public IEnumerable<string> GetAllNames()
        {
            return m_items.Select(i => i.Name);
        }
    }
}

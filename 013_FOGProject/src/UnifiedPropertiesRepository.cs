/*
 * Stores properties by name and filters them by property type or by value source type.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;

namespace FOG.Project
{
    public class UnifiedPropertiesRepository : IEnumerable<IObjectProperty>
    {
        /// <summary>
        /// Keyed by property.Name, so adding a second property with the same name throws
        /// ArgumentException.
        /// </summary>
        public void AddProperty(IObjectProperty property)
        {
            m_properties.Add(property.Name, property);
        }
        public IEnumerable<T> OfType<T>() where T : IObjectProperty
        {
            return m_properties.Values.OfType<T>();
        }

        /// <summary>
        /// Tests the runtime type of ValueSource, so base types match too.
        /// OfValueSource&lt;LocalFieldValueSource&gt;() returns internal, internal-copy and
        /// secondary-key properties, while calculated and external properties are left out.
        /// </summary>
        public IEnumerable<IObjectProperty> OfValueSource<T>() where T : IPropertyValueSource
        {
            return m_properties.Values.Where(property => property.ValueSource is T);
        }
        /// <summary>
        /// Throws KeyNotFoundException for an unknown name; use ContainsProperty first when the
        /// name may be absent.
        /// </summary>
        public IObjectProperty GetProperty(string name)
        {
            return m_properties[name];
        }

        public bool ContainsProperty(string name)
        {
            return m_properties.ContainsKey(name);
        }
        #region IEnumerable

        public IEnumerator<IObjectProperty> GetEnumerator()
        {
            return m_properties.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return m_properties.Values.GetEnumerator();
        }

        #endregion

        private Dictionary<string, IObjectProperty> m_properties = new Dictionary<string, IObjectProperty>();

    }
}

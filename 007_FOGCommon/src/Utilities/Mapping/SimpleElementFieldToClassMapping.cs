using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Common.Utilities.Mapping
{
    /// <summary>
    /// Copies field values of an element's rows into objects of a class: each mapped field (by
    /// its internal name) goes to the object through its setter, the object id through its own.
    /// </summary>
    public class SimpleElementFieldToClassMapping<T>
    {
        private readonly List<KeyValuePair<string, Action<T, string>>> m_propertySetters =
            new List<KeyValuePair<string, Action<T, string>>>();
        private Action<T, int> m_oidSetter;

        /// <summary>
        /// The element whose rows are read.
        /// </summary>
        public IFogDataLayerSet Source { get; set; }

        public void MapClassProperty(string internalFieldName, Action<T, string> setter)
        {
            m_propertySetters.Add(new KeyValuePair<string, Action<T, string>>(internalFieldName, setter));
        }

        public void MapOidProperty(Action<T, int> setter)
        {
            m_oidSetter = setter;
        }

        /// <summary>
        /// The real names of the fields the mapping reads, the object id field first when it is
        /// mapped.
        /// </summary>
        public IEnumerable<string> GetFieldNamesInvolved()
        {
            var names = new List<string>();
            if (m_oidSetter != null)
            {
                names.Add(Source.Fields.OIDFieldName);
            }
            foreach (var pair in m_propertySetters)
            {
                names.Add(Source.Fields.FindESRIName(pair.Key));
            }
            return names;
        }

        /// <summary>
        /// Sets the mapped values of the row on the object; a null field gives null.
        /// </summary>
        public void TransferMappedValues(IRow row, T target)
        {
            foreach (var pair in m_propertySetters)
            {
                object value = Source.GetRowValue(row, pair.Key);
                pair.Value(target, value == null || value is DBNull ? null : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
            }
            if (m_oidSetter != null)
            {
                m_oidSetter(target, row.OID);
            }
        }
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (PropertySetClass).
using System;
using System.Collections.Generic;
using System.Linq;

namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>Named values, names compared without regard to case.</summary>
    public class PropertySetClass : IPropertySet
    {
        private readonly Dictionary<string, object> m_values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public int Count => m_values.Count;

        public object GetProperty(string Name)
        {
            if (!m_values.TryGetValue(Name, out var value)) throw new ArgumentException("No property named " + Name);
            return value;
        }

        public void SetProperty(string Name, object Value)
        {
            m_values[Name] = Value;
        }

        public void RemoveProperty(string Name)
        {
            m_values.Remove(Name);
        }

        public bool IsEqual(IPropertySet PropertySet)
        {
            if (PropertySet == null || PropertySet.Count != Count) return false;
            PropertySet.GetAllProperties(out object names, out object values);
            var n = (object[])names;
            var v = (object[])values;
            for (int i = 0; i < n.Length; i++)
                if (!m_values.TryGetValue(Convert.ToString(n[i]), out var mine) || !Equals(mine, v[i])) return false;
            return true;
        }

        public void GetAllProperties(out object names, out object values)
        {
            names = m_values.Keys.Cast<object>().ToArray();
            values = m_values.Values.ToArray();
        }
    }
}

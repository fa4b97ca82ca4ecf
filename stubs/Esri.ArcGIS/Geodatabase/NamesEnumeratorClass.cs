// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (NamesEnumeratorClass).
using System.Collections.Generic;

using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    public class NamesEnumeratorClass : IEnumName, IEnumNameEdit
    {
        private readonly List<IName> m_names = new List<IName>();
        private int m_next;

        public IName Next() => m_next < m_names.Count ? m_names[m_next++] : null;

        public void Reset()
        {
            m_next = 0;
        }

        public void Add(IName Name) => m_names.Add(Name);

        public void Remove(IName Name) => m_names.Remove(Name);
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (NameMappingClass).
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    public class NameMappingClass : INameMapping, IEnumNameMapping
    {
        private readonly List<INameMapping> m_items;
        private int m_next;

        public NameMappingClass(IName source, string target, bool conflicts)
        {
            SourceName = source;
            TargetName = target;
            NameConflicts = conflicts;
        }

        internal NameMappingClass(List<INameMapping> items)
        {
            m_items = items;
        }

        public IName SourceName { get; }
        public string TargetName { get; set; }
        public bool NameConflicts { get; }

        public INameMapping Next() => m_items != null && m_next < m_items.Count ? m_items[m_next++] : null;

        public void Reset()
        {
            m_next = 0;
        }
    }
}

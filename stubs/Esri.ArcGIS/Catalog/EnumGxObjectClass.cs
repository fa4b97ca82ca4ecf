// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (EnumGxObjectClass).
using System.Collections.Generic;

namespace ESRI.ArcGIS.Catalog
{
    public class EnumGxObjectClass : IEnumGxObject
    {
        private readonly IList<IGxObject> m_items;
        private int m_next;

        public EnumGxObjectClass(IList<IGxObject> items)
        {
            m_items = items;
        }

        public IGxObject Next() => m_next < m_items.Count ? m_items[m_next++] : null;

        public void Reset()
        {
            m_next = 0;
        }
    }
}

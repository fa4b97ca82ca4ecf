// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (EnumDomainClass).
using System.Collections.Generic;

namespace ESRI.ArcGIS.Geodatabase
{
    public class EnumDomainClass : IEnumDomain
    {
        private readonly IList<IDomain> m_items;
        private int m_next;

        public EnumDomainClass(IList<IDomain> items)
        {
            m_items = items;
        }

        public IDomain Next() => m_next < m_items.Count ? m_items[m_next++] : null;

        public void Reset()
        {
            m_next = 0;
        }
    }
}

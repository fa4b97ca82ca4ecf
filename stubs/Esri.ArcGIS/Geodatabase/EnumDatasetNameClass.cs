// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (EnumDatasetNameClass).
using System.Collections.Generic;

namespace ESRI.ArcGIS.Geodatabase
{
    public class EnumDatasetNameClass : IEnumDatasetName
    {
        private readonly IList<IDatasetName> m_items;
        private int m_next;

        public EnumDatasetNameClass(IList<IDatasetName> items)
        {
            m_items = items;
        }

        public IDatasetName Next() => m_next < m_items.Count ? m_items[m_next++] : null;

        public void Reset()
        {
            m_next = 0;
        }
    }
}

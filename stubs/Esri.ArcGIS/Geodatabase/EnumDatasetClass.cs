// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (EnumDatasetClass).
using System.Collections.Generic;

namespace ESRI.ArcGIS.Geodatabase
{
    public class EnumDatasetClass : IEnumDataset
    {
        private readonly IList<IDataset> m_items;
        private int m_next;

        public EnumDatasetClass(IList<IDataset> items)
        {
            m_items = items;
        }

        public IDataset Next() => m_next < m_items.Count ? m_items[m_next++] : null;

        public void Reset()
        {
            m_next = 0;
        }
    }
}

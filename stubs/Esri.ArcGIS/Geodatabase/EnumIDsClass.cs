// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (EnumIDsClass).
using System.Collections.Generic;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>Object ids one by one; -1 after the last.</summary>
    public class EnumIDsClass : IEnumIDs
    {
        private readonly IList<int> m_ids;
        private int m_next;

        public EnumIDsClass(IList<int> ids)
        {
            m_ids = ids;
        }

        public int Next() => m_next < m_ids.Count ? m_ids[m_next++] : -1;

        public void Reset()
        {
            m_next = 0;
        }
    }
}

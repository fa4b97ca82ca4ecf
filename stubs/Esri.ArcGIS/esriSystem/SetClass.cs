// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (SetClass).
using System.Collections.Generic;

namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>A set of objects, each held once, walked in the order added.</summary>
    public class SetClass : ISet
    {
        private readonly List<object> m_items = new List<object>();
        private int m_next;

        public int Count => m_items.Count;

        public void Add(object unk)
        {
            if (!m_items.Contains(unk)) m_items.Add(unk);
        }

        public bool Find(object unk) => m_items.Contains(unk);

        public object Next() => m_next < m_items.Count ? m_items[m_next++] : null;

        public void Remove(object unk) => m_items.Remove(unk);

        public void RemoveAll() => m_items.Clear();

        public void Reset()
        {
            m_next = 0;
        }
    }
}

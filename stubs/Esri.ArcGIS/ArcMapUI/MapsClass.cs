// Stands in for the ArcObjects library ESRI.ArcGIS.ArcMapUI (MapsClass).
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;

namespace ESRI.ArcGIS.ArcMapUI
{
    public class MapsClass : IMaps
    {
        private readonly List<IMap> m_maps = new List<IMap>();
        private int m_next;

        public int Count => m_maps.Count;
        public IMap get_Item(int index) => m_maps[index];
        public void Add(IMap map) => m_maps.Add(map);

        public IMap Create()
        {
            var map = new MapClass();
            m_maps.Add(map);
            return map;
        }

        public void Remove(IMap map) => m_maps.Remove(map);

        public void Reset()
        {
            m_next = 0;
        }

        public IMap Next() => m_next < m_maps.Count ? m_maps[m_next++] : null;
    }
}

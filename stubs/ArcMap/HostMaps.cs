// Stands in for the host's map collection (ArcMap's IMaps: the data frames of a document).
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;

namespace ArcMap
{
    public class HostMaps : IMaps
    {
        private readonly List<IMap> m_maps = new List<IMap>();
        private int m_position;

        public int Count => m_maps.Count;

        public IMap get_Item(int index)
        {
            return m_maps[index];
        }

        public void Add(IMap map)
        {
            if (!m_maps.Contains(map)) m_maps.Add(map);
        }

        /// <summary>A new data frame, named as the host names it ("New Data Frame", numbered when the name is taken); not yet added.</summary>
        public IMap Create()
        {
            string name = "New Data Frame";
            for (int i = 2; m_maps.Exists(m => m.Name == name); i++)
                name = "New Data Frame " + i;
            return new MapClass { Name = name };
        }

        public void Remove(IMap map)
        {
            m_maps.Remove(map);
        }

        public void Reset()
        {
            m_position = 0;
        }

        public IMap Next()
        {
            return m_position < m_maps.Count ? m_maps[m_position++] : null;
        }
    }
}

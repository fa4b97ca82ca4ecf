// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (EnumLayerClass).
using System.Collections.Generic;

namespace ESRI.ArcGIS.Carto
{
    public class EnumLayerClass : IEnumLayer
    {
        private readonly IList<ILayer> m_layers;
        private int m_next;

        public EnumLayerClass(IList<ILayer> layers)
        {
            m_layers = layers;
        }

        public ILayer Next() => m_next < m_layers.Count ? m_layers[m_next++] : null;

        public void Reset()
        {
            m_next = 0;
        }
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.Display (EnumColorsClass).
using System.Collections.Generic;

namespace ESRI.ArcGIS.Display
{
    public class EnumColorsClass : IEnumColors
    {
        private readonly IList<IColor> m_colors;
        private int m_next;

        public EnumColorsClass(IList<IColor> colors)
        {
            m_colors = colors;
        }

        public IColor Next() => m_next < m_colors.Count ? m_colors[m_next++] : null;

        public void Reset()
        {
            m_next = 0;
        }
    }
}

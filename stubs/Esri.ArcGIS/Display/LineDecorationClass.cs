// Stands in for the ArcObjects library ESRI.ArcGIS.Display (LineDecorationClass).
using System.Collections.Generic;

namespace ESRI.ArcGIS.Display
{
    public class LineDecorationClass : ILineDecoration
    {
        private readonly List<ILineDecorationElement> m_elements = new List<ILineDecorationElement>();

        public int ElementCount => m_elements.Count;

        public void AddElement(ILineDecorationElement element)
        {
            m_elements.Add(element);
        }

        public ILineDecorationElement get_Element(int index) => m_elements[index];

        public void ClearElements()
        {
            m_elements.Clear();
        }
    }
}

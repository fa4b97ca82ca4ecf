// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (PageLayoutClass).
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>The layout view: a page with graphics, of which the user selects some; it shows the whole page.</summary>
    public class PageLayoutClass : MapClass, IPageLayout, IGraphicsContainerSelect
    {
        private readonly List<IElement> m_selected = new List<IElement>();

        public PageLayoutClass()
        {
            Extent = Page.PrintableBounds;
        }

        public IPage Page { get; } = new PageClass();

        public IEnumElement SelectedElements => new EnumElement(new List<IElement>(m_selected));

        public void SelectElement(IElement Element)
        {
            if (!m_selected.Contains(Element)) m_selected.Add(Element);
        }

        private sealed class EnumElement : IEnumElement
        {
            private readonly List<IElement> m_elements;
            private int m_next;

            public EnumElement(List<IElement> elements) { m_elements = elements; }

            public IElement Next() => m_next < m_elements.Count ? m_elements[m_next++] : null;

            public void Reset() { m_next = 0; }
        }
    }
}

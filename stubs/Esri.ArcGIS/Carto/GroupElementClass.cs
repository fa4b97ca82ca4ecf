// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (GroupElementClass).
using System.Collections.Generic;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public class GroupElementClass : ElementBase, IGroupElement
    {
        private readonly List<IElement> m_elements = new List<IElement>();

        public int ElementCount => m_elements.Count;
        public IElement get_Element(int Index) => m_elements[Index];
        public void AddElement(IElement Element) => m_elements.Add(Element);
        public void ClearElements() => m_elements.Clear();
        protected override ISymbol DrawingSymbol => null;

        public override IGeometry Geometry
        {
            get
            {
                var envelope = new EnvelopeClass();
                foreach (var element in m_elements)
                    if (element.Geometry != null) envelope.Union(element.Geometry.Envelope);
                return envelope;
            }
            set { }
        }

        public override void Draw(IDisplay Display, ITrackCancel TrackCancel)
        {
            foreach (var element in m_elements) element.Draw(Display, TrackCancel);
        }
    }
}

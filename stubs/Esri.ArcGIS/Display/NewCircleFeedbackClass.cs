// Stands in for the ArcObjects library ESRI.ArcGIS.Display (NewCircleFeedbackClass).
using System;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    /// <summary>A circle from a centre and the pointer's position.</summary>
    public class NewCircleFeedbackClass : FeedbackBase, INewCircleFeedback
    {
        private IPoint m_center;

        public void Start(IPoint Point)
        {
            m_center = Point;
        }

        public IGeometry Stop()
        {
            if (m_center == null) return null;
            double radius = Current == null ? 0 : Math.Sqrt(Math.Pow(Current.X - m_center.X, 2) + Math.Pow(Current.Y - m_center.Y, 2));
            var circle = new PolygonClass { SpatialReference = m_center.SpatialReference };
            circle.SetCircle(m_center, radius);
            m_center = null;
            return circle;
        }
    }
}

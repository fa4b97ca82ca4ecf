// Stands in for the ArcObjects library ESRI.ArcGIS.Display (NewPolygonFeedbackClass).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    /// <summary>Collects the vertices of a new polygon as they are clicked; Stop closes it.</summary>
    public class NewPolygonFeedbackClass : FeedbackBase, INewPolygonFeedback
    {
        private PolygonClass m_polygon;

        public void Start(IPoint Point)
        {
            m_polygon = new PolygonClass { SpatialReference = Point.SpatialReference };
            AddPoint(Point);
        }

        public void AddPoint(IPoint Point)
        {
            if (m_polygon == null)
            {
                Start(Point);
                return;
            }
            object missing = System.Type.Missing;
            m_polygon.AddPoint(Point, ref missing, ref missing);
        }

        public IPolygon Stop()
        {
            var polygon = m_polygon;
            m_polygon = null;
            if (polygon == null || polygon.PointCount < 3) return polygon;
            polygon.Close();
            polygon.Simplify();
            return polygon;
        }
    }
}

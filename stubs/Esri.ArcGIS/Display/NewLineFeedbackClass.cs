// Stands in for the ArcObjects library ESRI.ArcGIS.Display (NewLineFeedbackClass).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    /// <summary>Collects the vertices of a new line as they are clicked.</summary>
    public class NewLineFeedbackClass : FeedbackBase, INewLineFeedback
    {
        private PolylineClass m_line;

        public esriLineConstraints Constraint { get; set; }

        public void Start(IPoint Point)
        {
            m_line = new PolylineClass { SpatialReference = Point.SpatialReference };
            AddPoint(Point);
        }

        public void AddPoint(IPoint Point)
        {
            if (m_line == null)
            {
                Start(Point);
                return;
            }
            object missing = System.Type.Missing;
            m_line.AddPoint(Point, ref missing, ref missing);
        }

        public IPolyline Stop()
        {
            var line = m_line;
            m_line = null;
            return line;
        }
    }
}

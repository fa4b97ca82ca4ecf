// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ElementBase).
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>What graphic elements share: a geometry, a name and a type.</summary>
    public abstract class ElementBase : IElement, IElementProperties
    {
        public virtual IGeometry Geometry { get; set; }
        public bool Locked { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public object CustomProperty { get; set; }
        public bool AutoTransform { get; set; } = true;

        protected abstract ISymbol DrawingSymbol { get; }

        /// <summary>
        /// Activate and Deactivate have empty bodies in this stub; ArcObjects uses them to prepare
        /// an element for drawing on a display and to release it afterwards.
        /// </summary>
        public void Activate(IDisplay Display)
        {
        }

        public void Deactivate()
        {
        }

        public virtual void Draw(IDisplay Display, ITrackCancel TrackCancel)
        {
            if (Geometry == null) return;
            Display.SetSymbol(DrawingSymbol);
            DrawingSymbol?.Draw(Geometry);
        }

        public bool HitTest(double X, double Y, double Tolerance)
        {
            if (Geometry == null || Geometry.IsEmpty) return false;
            var point = new PointClass();
            point.PutCoords(X, Y);
            return ((IProximityOperator)Geometry).ReturnDistance(point) <= Tolerance;
        }

        public void QueryBounds(IDisplay Display, IEnvelope Bounds)
        {
            Geometry?.QueryEnvelope(Bounds);
        }

        /// <summary>
        /// This stub writes the envelope of the geometry as the outline, where ArcObjects gives the
        /// element's own shape.
        /// </summary>
        public void QueryOutline(IDisplay Display, IPolygon Outline)
        {
            if (Geometry != null) ((ISegmentCollection)Outline).SetRectangle(Geometry.Envelope);
        }
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IElement).
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// Lacks the ArcObjects SelectionTracker property.
    /// </summary>
    public interface IElement
    {
        IGeometry Geometry { get; set; }
        bool Locked { get; set; }
        void Activate(IDisplay Display);
        void Deactivate();
        void Draw(IDisplay Display, ITrackCancel TrackCancel);
        bool HitTest(double X, double Y, double Tolerance);
        void QueryBounds(IDisplay Display, IEnvelope Bounds);
        void QueryOutline(IDisplay Display, IPolygon Outline);
    }
}

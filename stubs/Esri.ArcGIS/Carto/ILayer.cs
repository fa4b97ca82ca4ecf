// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ILayer).
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public interface ILayer
    {
        string Name { get; set; }
        bool Visible { get; set; }
        bool Valid { get; }
        IEnvelope AreaOfInterest { get; }
        double MinimumScale { get; set; }
        double MaximumScale { get; set; }
        bool ShowTips { get; set; }
        bool Cached { get; set; }
        int SupportedDrawPhases { get; }
        ISpatialReference SpatialReference { set; }
        void Draw(esriDrawPhase DrawPhase, IDisplay Display, ITrackCancel TrackCancel);
        string get_TipText(double X, double Y, double Tolerance);
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.Display (IDisplayTransformation).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    /// <summary>
    /// Declares only part of the ArcObjects interface; members such as Rotation and DeviceFrame are
    /// absent here.
    /// </summary>
    public interface IDisplayTransformation : ITransformation
    {
        ISpatialReference SpatialReference { get; set; }
        IEnvelope Bounds { get; set; }
        IEnvelope FittedBounds { get; }
        IEnvelope VisibleBounds { get; set; }
        double Resolution { get; set; }
        double ScaleRatio { get; set; }
        ESRI.ArcGIS.Geometry.esriUnits Units { get; set; }
        IPoint ToMapPoint(int X, int Y);
        void FromMapPoint(IPoint mapPoint, out int X, out int Y);
        double ToPoints(double dist);
        double FromPoints(double dist);
    }
}

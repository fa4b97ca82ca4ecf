// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IProximityOperator).
namespace ESRI.ArcGIS.Geometry
{
    public interface IProximityOperator
    {
        void QueryNearestPoint(IPoint p, esriSegmentExtension extension, IPoint nearest);
        double ReturnDistance(IGeometry other);
        IPoint ReturnNearestPoint(IPoint p, esriSegmentExtension extension);
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IConstructPoint).
namespace ESRI.ArcGIS.Geometry
{
    public interface IConstructPoint
    {
        void ConstructAlong(ICurve curve, esriSegmentExtension extension, double distance, bool asRatio);
        void ConstructAngleDistance(IPoint p, double inAngle, double distance);
    }
}

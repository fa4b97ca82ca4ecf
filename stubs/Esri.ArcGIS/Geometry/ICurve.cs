// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ICurve).
namespace ESRI.ArcGIS.Geometry
{
    public interface ICurve : IGeometry
    {
        IPoint FromPoint { get; set; }
        IPoint ToPoint { get; set; }
        bool IsClosed { get; }
        double Length { get; }
        void QueryFromPoint(IPoint from);
        void QueryToPoint(IPoint to);
        void QueryPoint(esriSegmentExtension extension, double DistanceAlongCurve, bool asRatio, IPoint outPoint);
        void QueryPointAndDistance(esriSegmentExtension extension, IPoint inPoint, bool asRatio, IPoint outPoint, ref double DistanceAlongCurve, ref double distanceFromCurve, ref bool bRightSide);
        void QueryTangent(esriSegmentExtension extension, double DistanceAlongCurve, bool asRatio, double Length, ILine tangent);
        void QueryNormal(esriSegmentExtension extension, double DistanceAlongCurve, bool asRatio, double Length, ILine normal);
        void GetSubcurve(double fromDistance, double toDistance, bool asRatio, out ICurve outSubcurve);
        void ReverseOrientation();
    }
}

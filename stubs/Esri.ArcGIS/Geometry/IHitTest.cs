// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IHitTest).
namespace ESRI.ArcGIS.Geometry
{
    public interface IHitTest
    {
        bool HitTest(IPoint QueryPoint, double searchRadius, esriGeometryHitPartType geometryPart, IPoint hitPoint, ref double hitDistance, ref int hitPartIndex, ref int hitSegmentIndex, ref bool bRightSide);
    }
}

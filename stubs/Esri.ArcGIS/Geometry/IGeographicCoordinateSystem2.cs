// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IGeographicCoordinateSystem2).
namespace ESRI.ArcGIS.Geometry
{
    public interface IGeographicCoordinateSystem2 : IGeographicCoordinateSystem
    {
        double get_LeftLongitude(bool inDegrees);
        double get_RightLongitude(bool inDegrees);
    }
}

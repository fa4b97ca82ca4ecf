// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IProjectedCoordinateSystem).
namespace ESRI.ArcGIS.Geometry
{
    public interface IProjectedCoordinateSystem : ISpatialReference
    {
        ILinearUnit CoordinateUnit { get; }
        IGeographicCoordinateSystem GeographicCoordinateSystem { get; }
    }
}

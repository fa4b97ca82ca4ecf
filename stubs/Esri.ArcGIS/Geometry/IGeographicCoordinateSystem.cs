// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IGeographicCoordinateSystem).
namespace ESRI.ArcGIS.Geometry
{
    public interface IGeographicCoordinateSystem : ISpatialReference
    {
        IDatum Datum { get; }
        IAngularUnit CoordinateUnit { get; }
    }
}

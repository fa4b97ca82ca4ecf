// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ISpatialReference3).
namespace ESRI.ArcGIS.Geometry
{
    public interface ISpatialReference3 : ISpatialReference
    {
        object VerticalCoordinateSystem { get; set; }
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (UnknownCoordinateSystem).
namespace ESRI.ArcGIS.Geometry
{
    public class UnknownCoordinateSystem : ESRI.ArcGIS.Geometry.UnknownCoordinateSystemClass
    {
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (UnknownCoordinateSystemClass).
namespace ESRI.ArcGIS.Geometry
{
    public class UnknownCoordinateSystemClass : UnknownCoordinateSystem
    {
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (GeometryBagClass).
namespace ESRI.ArcGIS.Geometry
{
    public class GeometryBagClass : ESRI.ArcGIS.Geometry.IGeometryBag
    {
    }
}

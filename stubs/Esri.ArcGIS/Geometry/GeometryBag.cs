// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (GeometryBag).
namespace ESRI.ArcGIS.Geometry
{
    public class GeometryBag : ESRI.ArcGIS.Geometry.GeometryBagClass
    {
    }
}

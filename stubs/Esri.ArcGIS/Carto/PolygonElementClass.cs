// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (PolygonElementClass).
namespace ESRI.ArcGIS.Carto
{
    public class PolygonElementClass
    {
    }
}

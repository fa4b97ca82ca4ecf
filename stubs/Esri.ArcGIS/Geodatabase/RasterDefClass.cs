// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (RasterDefClass).
namespace ESRI.ArcGIS.Geodatabase
{
    public class RasterDefClass
    {
    }
}

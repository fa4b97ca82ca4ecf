// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (GeoDatabaseHelperClass).
namespace ESRI.ArcGIS.Geodatabase
{
    public class GeoDatabaseHelperClass
    {
    }
}

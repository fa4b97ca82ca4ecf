// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (GxFilterPersonalGeodatabasesClass).
namespace ESRI.ArcGIS.Catalog
{
    public class GxFilterPersonalGeodatabasesClass
    {
    }
}

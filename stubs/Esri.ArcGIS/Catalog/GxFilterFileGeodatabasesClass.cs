// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (GxFilterFileGeodatabasesClass).
namespace ESRI.ArcGIS.Catalog
{
    public class GxFilterFileGeodatabasesClass
    {
    }
}

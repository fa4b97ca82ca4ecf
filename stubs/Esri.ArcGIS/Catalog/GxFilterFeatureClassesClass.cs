// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (GxFilterFeatureClassesClass).
namespace ESRI.ArcGIS.Catalog
{
    public class GxFilterFeatureClassesClass
    {
    }
}

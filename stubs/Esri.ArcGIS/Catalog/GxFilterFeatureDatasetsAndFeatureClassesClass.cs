// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (GxFilterFeatureDatasetsAndFeatureClassesClass).
namespace ESRI.ArcGIS.Catalog
{
    public class GxFilterFeatureDatasetsAndFeatureClassesClass
    {
    }
}

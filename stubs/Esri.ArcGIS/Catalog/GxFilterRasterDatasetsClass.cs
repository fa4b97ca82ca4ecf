// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (GxFilterRasterDatasetsClass).
namespace ESRI.ArcGIS.Catalog
{
    public class GxFilterRasterDatasetsClass
    {
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (GxFilterCadDrawingDatasetsClass).
namespace ESRI.ArcGIS.Catalog
{
    public class GxFilterCadDrawingDatasetsClass
    {
    }
}

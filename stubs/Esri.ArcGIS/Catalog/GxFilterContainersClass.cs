// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (GxFilterContainersClass).
namespace ESRI.ArcGIS.Catalog
{
    public class GxFilterContainersClass
    {
    }
}

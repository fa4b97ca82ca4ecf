// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (GxFilterShapefilesClass).
namespace ESRI.ArcGIS.Catalog
{
    public class GxFilterShapefilesClass
    {
    }
}

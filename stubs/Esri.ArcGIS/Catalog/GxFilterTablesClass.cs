// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (GxFilterTablesClass).
namespace ESRI.ArcGIS.Catalog
{
    public class GxFilterTablesClass
    {
    }
}

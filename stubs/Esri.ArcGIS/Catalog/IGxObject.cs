// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (IGxObject).
namespace ESRI.ArcGIS.Catalog
{
    public interface IGxObject
    {
    }
}

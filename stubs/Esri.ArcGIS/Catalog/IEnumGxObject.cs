// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (IEnumGxObject).
namespace ESRI.ArcGIS.Catalog
{
    public interface IEnumGxObject
    {
    }
}

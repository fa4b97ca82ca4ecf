// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (IGxFolder).
namespace ESRI.ArcGIS.Catalog
{
    public interface IGxFolder
    {
    }
}

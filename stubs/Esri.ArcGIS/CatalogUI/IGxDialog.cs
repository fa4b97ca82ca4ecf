// Stands in for the ArcObjects library ESRI.ArcGIS.CatalogUI (IGxDialog).
namespace ESRI.ArcGIS.CatalogUI
{
    public interface IGxDialog
    {
    }
}

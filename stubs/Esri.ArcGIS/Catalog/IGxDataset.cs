// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (IGxDataset).
namespace ESRI.ArcGIS.Catalog
{
    public interface IGxDataset
    {
    }
}

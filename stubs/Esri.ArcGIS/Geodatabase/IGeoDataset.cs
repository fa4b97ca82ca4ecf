// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IGeoDataset).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IGeoDataset
    {
    }
}

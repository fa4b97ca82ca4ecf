// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRasterDataset).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRasterDataset
    {
    }
}

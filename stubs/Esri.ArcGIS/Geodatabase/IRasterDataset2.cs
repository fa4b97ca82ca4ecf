// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRasterDataset2).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRasterDataset2
    {
    }
}

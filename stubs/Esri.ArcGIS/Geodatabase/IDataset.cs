// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IDataset).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IDataset
    {
    }
}

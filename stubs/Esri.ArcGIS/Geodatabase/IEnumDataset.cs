// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IEnumDataset).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IEnumDataset
    {
    }
}

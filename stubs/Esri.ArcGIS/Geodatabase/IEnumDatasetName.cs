// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IEnumDatasetName).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IEnumDatasetName
    {
    }
}

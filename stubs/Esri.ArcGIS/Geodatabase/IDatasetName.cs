// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IDatasetName).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IDatasetName
    {
    }
}

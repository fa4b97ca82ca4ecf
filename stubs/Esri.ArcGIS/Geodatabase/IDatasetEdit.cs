// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IDatasetEdit).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IDatasetEdit
    {
    }
}

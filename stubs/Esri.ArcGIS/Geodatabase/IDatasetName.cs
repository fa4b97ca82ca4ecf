// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IDatasetName).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IDatasetName
    {
        string Name { get; set; }
        esriDatasetType Type { get; }
        string Category { get; }
        IWorkspaceName WorkspaceName { get; set; }
        IEnumDatasetName SubsetNames { get; }
    }
}

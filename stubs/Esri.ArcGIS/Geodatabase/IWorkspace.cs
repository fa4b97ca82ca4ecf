// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IWorkspace).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IWorkspace
    {
        string PathName { get; }
        esriWorkspaceType Type { get; }
        IWorkspaceFactory WorkspaceFactory { get; }
        IEnumDataset get_Datasets(esriDatasetType DatasetType);
        IEnumDatasetName get_DatasetNames(esriDatasetType DatasetType);
        IndexedProperty<esriDatasetType, IEnumDataset> Datasets { get; }
        IndexedProperty<esriDatasetType, IEnumDatasetName> DatasetNames { get; }
        bool Exists();
        bool IsDirectory();
        void ExecuteSQL(string sqlStmt);
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IDataset).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// Unlike the ArcObjects IDataset, this declares no PropertySet property.
    /// </summary>
    public interface IDataset
    {
        string BrowseName { get; set; }
        string Category { get; }
        IName FullName { get; }
        string Name { get; }
        IEnumDataset Subsets { get; }
        esriDatasetType Type { get; }
        IWorkspace Workspace { get; }
        bool CanCopy();
        bool CanDelete();
        bool CanRename();
        IDataset Copy(string copyName, IWorkspace copyWorkspace);
        void Delete();
        void Rename(string Name);
    }
}

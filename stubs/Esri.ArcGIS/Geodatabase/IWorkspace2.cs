// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IWorkspace2).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IWorkspace2 : IWorkspace
    {
        bool get_NameExists(esriDatasetType Type, string Name);
        IndexedProperty<esriDatasetType, string, bool> NameExists { get; }
    }
}

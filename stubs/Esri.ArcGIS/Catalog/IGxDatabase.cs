// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (IGxDatabase).
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Catalog
{
    public interface IGxDatabase
    {
        IWorkspace Workspace { get; }
        IWorkspaceName WorkspaceName { get; set; }
        bool IsConnected { get; }
        bool IsRemoteDatabase { get; }
        void Disconnect();
    }
}

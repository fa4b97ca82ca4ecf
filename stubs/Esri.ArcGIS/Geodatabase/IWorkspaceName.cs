// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IWorkspaceName).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IWorkspaceName
    {
        string PathName { get; set; }
        string WorkspaceFactoryProgID { get; set; }
        string BrowseName { get; set; }
        esriWorkspaceType Type { get; }
        IWorkspaceFactory WorkspaceFactory { get; }
        string Category { get; }
    }
}

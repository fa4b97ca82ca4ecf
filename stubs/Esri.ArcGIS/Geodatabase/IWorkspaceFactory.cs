// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IWorkspaceFactory).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IWorkspaceFactory
    {
        IWorkspaceName Create(string parentDirectory, string Name, IPropertySet ConnectionProperties, int hWnd);
        IWorkspace Open(IPropertySet ConnectionProperties, int hWnd);
        IWorkspace OpenFromFile(string fileName, int hWnd);
        bool IsWorkspace(string fileName);
        UID GetClassID();
        bool ContainsWorkspace(string parentDirectory, IFileNames fileNames);
        string get_WorkspaceDescription(bool plural);
        esriWorkspaceType WorkspaceType { get; }
    }
}

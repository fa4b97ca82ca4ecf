// Stands in for the ArcObjects library ESRI.ArcGIS.DataSourcesGDB (InMemoryWorkspaceFactoryClass).
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesGDB
{
    /// <summary>Workspaces that live in memory only.</summary>
    [ProgId("esriDataSourcesGDB.InMemoryWorkspaceFactory")]
    [Guid("9FA4B2E2-2B8D-4EFD-8D5D-C2DC6F8F2A31")]
    public class InMemoryWorkspaceFactoryClass : MemoryWorkspaceFactory
    {
        protected override string Extension => string.Empty;
        protected override bool IsFolder => false;
        public override esriWorkspaceType WorkspaceType => esriWorkspaceType.esriLocalDatabaseWorkspace;
        public override string get_WorkspaceDescription(bool plural) => plural ? "In Memory Workspaces" : "In Memory Workspace";
    }
}

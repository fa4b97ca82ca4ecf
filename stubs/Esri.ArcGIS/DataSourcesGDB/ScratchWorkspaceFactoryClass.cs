// Stands in for the ArcObjects library ESRI.ArcGIS.DataSourcesGDB (ScratchWorkspaceFactoryClass).
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesGDB
{
    /// <summary>Scratch workspaces for intermediate results.</summary>
    [ProgId("esriDataSourcesGDB.ScratchWorkspaceFactory")]
    [Guid("5B4E7D14-8F42-4C1F-9C8C-6A6B8B8E1B10")]
    public class ScratchWorkspaceFactoryClass : MemoryWorkspaceFactory
    {
        protected override string Extension => ".mdb";
        internal override bool KeepsOnDisk => true;
        protected override bool IsFolder => false;
        public override esriWorkspaceType WorkspaceType => esriWorkspaceType.esriLocalDatabaseWorkspace;
        public override string get_WorkspaceDescription(bool plural) => plural ? "Scratch Workspaces" : "Scratch Workspace";
    }
}

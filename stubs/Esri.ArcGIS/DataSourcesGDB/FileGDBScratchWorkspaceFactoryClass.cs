// Stands in for the ArcObjects library ESRI.ArcGIS.DataSourcesGDB (FileGDBScratchWorkspaceFactoryClass).
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesGDB
{
    /// <summary>Scratch file geodatabases for intermediate results.</summary>
    [ProgId("esriDataSourcesGDB.FileGDBScratchWorkspaceFactory")]
    [Guid("0A0C3F8E-7B5D-4D7A-9A2D-3D7C2E0E6B21")]
    public class FileGDBScratchWorkspaceFactoryClass : MemoryWorkspaceFactory
    {
        protected override string Extension => ".gdb";
        internal override bool KeepsOnDisk => true;
        protected override bool IsFolder => true;
        public override esriWorkspaceType WorkspaceType => esriWorkspaceType.esriLocalDatabaseWorkspace;
        public override string get_WorkspaceDescription(bool plural) => plural ? "Scratch File Geodatabases" : "Scratch File Geodatabase";
    }
}

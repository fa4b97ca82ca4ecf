// Stands in for the ArcObjects library ESRI.ArcGIS.DataSourcesGDB (FileGDBWorkspaceFactoryClass).
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesGDB
{
    /// <summary>File geodatabases (.gdb folders), held in memory and kept in their folder.</summary>
    [ProgId("esriDataSourcesGDB.FileGDBWorkspaceFactory")]
    [Guid("71FE75F0-EA0C-4406-873E-B7D53748AE7E")]
    public class FileGDBWorkspaceFactoryClass : MemoryWorkspaceFactory
    {
        protected override string Extension => ".gdb";
        internal override bool KeepsOnDisk => true;
        protected override bool IsFolder => true;
        public override esriWorkspaceType WorkspaceType => esriWorkspaceType.esriLocalDatabaseWorkspace;
        public override string get_WorkspaceDescription(bool plural) => plural ? "File Geodatabases" : "File Geodatabase";
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.DataSourcesGDB (SqlWorkspaceFactoryClass).
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesGDB
{
    /// <summary>Databases reached by SQL, opened through their connection files, held in memory.</summary>
    [ProgId("esriDataSourcesGDB.SqlWorkspaceFactory")]
    [Guid("AD6A2D4C-3E0E-4C2F-9A4F-47C2F7B1E9C1")]
    public class SqlWorkspaceFactoryClass : MemoryWorkspaceFactory
    {
        protected override string Extension => ".sde";
        protected override bool IsFolder => false;
        public override esriWorkspaceType WorkspaceType => esriWorkspaceType.esriRemoteDatabaseWorkspace;
        public override string get_WorkspaceDescription(bool plural) => plural ? "Database Connections" : "Database Connection";
    }
}

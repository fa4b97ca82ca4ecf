// Stands in for the ArcObjects library ESRI.ArcGIS.DataSourcesGDB (SdeWorkspaceFactoryClass).
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesGDB
{
    /// <summary>Enterprise geodatabases, opened through their connection files (.sde), held in memory.</summary>
    [ProgId("esriDataSourcesGDB.SdeWorkspaceFactory")]
    [Guid("D9B4FA40-D6D9-11D1-AA81-00C04FA33A15")]
    public class SdeWorkspaceFactoryClass : MemoryWorkspaceFactory
    {
        protected override string Extension => ".sde";
        protected override bool IsFolder => false;
        public override esriWorkspaceType WorkspaceType => esriWorkspaceType.esriRemoteDatabaseWorkspace;
        public override string get_WorkspaceDescription(bool plural) => plural ? "Spatial Database Connections" : "Spatial Database Connection";
    }
}

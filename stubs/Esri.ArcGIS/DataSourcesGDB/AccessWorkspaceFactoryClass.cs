// Stands in for the ArcObjects library ESRI.ArcGIS.DataSourcesGDB (AccessWorkspaceFactoryClass).
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesGDB
{
    /// <summary>Personal geodatabases (.mdb), held in memory and kept in their file.</summary>
    [ProgId("esriDataSourcesGDB.AccessWorkspaceFactory")]
    [Guid("DD48C96A-D92A-11D1-AA81-00C04FA33A15")]
    public class AccessWorkspaceFactoryClass : MemoryWorkspaceFactory
    {
        protected override string Extension => ".mdb";
        internal override bool KeepsOnDisk => true;
        protected override bool IsFolder => false;
        public override esriWorkspaceType WorkspaceType => esriWorkspaceType.esriLocalDatabaseWorkspace;
        public override string get_WorkspaceDescription(bool plural) => plural ? "Personal Geodatabases" : "Personal Geodatabase";
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.DataSourcesFile (CadWorkspaceFactoryClass).
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesFile
{
    /// <summary>Folders of CAD drawings, held in memory.</summary>
    [ProgId("esriDataSourcesFile.CadWorkspaceFactory")]
    [Guid("9E2C8CE5-7EC4-11D2-8D2A-0000F8780535")]
    public class CadWorkspaceFactoryClass : MemoryWorkspaceFactory
    {
        protected override string Extension => string.Empty;
        protected override bool IsFolder => true;
        public override esriWorkspaceType WorkspaceType => esriWorkspaceType.esriFileSystemWorkspace;
        public override string get_WorkspaceDescription(bool plural) => plural ? "CAD Drawings" : "CAD Drawing";
    }
}

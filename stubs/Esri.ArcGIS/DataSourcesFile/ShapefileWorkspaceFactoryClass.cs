// Stands in for the ArcObjects library ESRI.ArcGIS.DataSourcesFile (ShapefileWorkspaceFactoryClass).
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesFile
{
    /// <summary>Folders of shapefiles, held in memory.</summary>
    [ProgId("esriDataSourcesFile.ShapefileWorkspaceFactory")]
    [Guid("A06ADB96-D95C-11D1-AA81-00C04FA33A15")]
    public class ShapefileWorkspaceFactoryClass : MemoryWorkspaceFactory
    {
        /// <summary>
        /// Keeps its shapefiles in memory, where ArcObjects reads and writes .shp files in the
        /// folder.
        /// </summary>
        protected override string Extension => string.Empty;
        protected override bool IsFolder => true;
        public override esriWorkspaceType WorkspaceType => esriWorkspaceType.esriFileSystemWorkspace;
        public override string get_WorkspaceDescription(bool plural) => plural ? "Shapefiles" : "Shapefile";
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.DataSourcesRaster (RasterWorkspaceFactoryClass).
using System.IO;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.DataSourcesRaster
{
    /// <summary>Folders of raster files.</summary>
    [ProgId("esriDataSourcesRaster.RasterWorkspaceFactory")]
    [Guid("4C91D963-3390-11D2-8D25-0000F8780535")]
    public class RasterWorkspaceFactoryClass : IWorkspaceFactory
    {
        public esriWorkspaceType WorkspaceType => esriWorkspaceType.esriFileSystemWorkspace;

        public IWorkspaceName Create(string parentDirectory, string Name, IPropertySet ConnectionProperties, int hWnd)
        {
            string path = Path.Combine(parentDirectory, Name);
            Directory.CreateDirectory(path);
            return new WorkspaceNameClass { PathName = path };
        }

        public IWorkspace Open(IPropertySet ConnectionProperties, int hWnd) => OpenFromFile(System.Convert.ToString(ConnectionProperties.GetProperty("DATABASE")), hWnd);

        public IWorkspace OpenFromFile(string fileName, int hWnd)
        {
            if (!Directory.Exists(fileName)) throw new COMException("The folder " + fileName + " does not exist.", unchecked((int)0x80040228));
            return new RasterWorkspace(fileName, this);
        }

        public bool IsWorkspace(string fileName) => Directory.Exists(fileName);

        public UID GetClassID() => new UIDClass { Value = "{" + GetType().GUID.ToString().ToUpperInvariant() + "}" };

        /// <summary>
        /// Ignores fileNames and only checks that the folder exists, where ArcObjects judges by the
        /// file names given.
        /// </summary>
        public bool ContainsWorkspace(string parentDirectory, IFileNames fileNames) => Directory.Exists(parentDirectory);

        public string get_WorkspaceDescription(bool plural) => plural ? "Raster Folders" : "Raster Folder";
    }
}

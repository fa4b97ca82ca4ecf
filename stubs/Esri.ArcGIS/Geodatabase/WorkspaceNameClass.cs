// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (WorkspaceNameClass).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>The name of a workspace; Open returns it.</summary>
    public class WorkspaceNameClass : IWorkspaceName, IName
    {
        internal MemoryWorkspace Workspace { get; set; }

        public string PathName { get; set; }
        public string WorkspaceFactoryProgID { get; set; }
        public string BrowseName { get; set; }
        public esriWorkspaceType Type => Workspace?.Type ?? esriWorkspaceType.esriLocalDatabaseWorkspace;
        /// <summary>
        /// The stub ignores WorkspaceFactoryProgID and falls back to an Access factory, whereas
        /// ArcObjects picks the factory from that ProgID.
        /// </summary>
        public IWorkspaceFactory WorkspaceFactory => Workspace?.WorkspaceFactory ?? new ESRI.ArcGIS.DataSourcesGDB.AccessWorkspaceFactoryClass();
        public string Category => "Workspace";
        public string NameString { get; set; }

        public object Open()
        {
            return Workspace ?? WorkspaceFactory.OpenFromFile(PathName, 0);
        }
    }
}

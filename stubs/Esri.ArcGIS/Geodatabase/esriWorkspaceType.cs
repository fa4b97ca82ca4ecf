// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (esriWorkspaceType).
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriWorkspaceType
    {
        esriFileSystemWorkspace = 0,
        esriLocalDatabaseWorkspace = 1,
        esriRemoteDatabaseWorkspace = 2,
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IWorkspaceFactory).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IWorkspaceFactory
    {
    }
}

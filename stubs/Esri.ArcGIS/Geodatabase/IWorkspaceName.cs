// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IWorkspaceName).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IWorkspaceName
    {
    }
}

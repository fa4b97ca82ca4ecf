// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IWorkspace).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IWorkspace
    {
    }
}

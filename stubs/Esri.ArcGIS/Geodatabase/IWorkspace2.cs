// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IWorkspace2).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IWorkspace2
    {
    }
}

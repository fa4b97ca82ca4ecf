// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IWorkspaceDomains2).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IWorkspaceDomains2
    {
    }
}

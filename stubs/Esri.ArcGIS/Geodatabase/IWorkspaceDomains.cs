// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IWorkspaceDomains).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IWorkspaceDomains
    {
    }
}

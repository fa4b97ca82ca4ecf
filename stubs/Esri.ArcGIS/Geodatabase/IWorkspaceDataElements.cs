// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IWorkspaceDataElements).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IWorkspaceDataElements
    {
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IWorkspaceEdit).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IWorkspaceEdit
    {
    }
}

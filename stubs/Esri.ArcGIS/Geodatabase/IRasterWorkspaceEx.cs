// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRasterWorkspaceEx).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRasterWorkspaceEx
    {
    }
}

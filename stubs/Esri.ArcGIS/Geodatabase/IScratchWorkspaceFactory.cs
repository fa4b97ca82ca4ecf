// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IScratchWorkspaceFactory).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IScratchWorkspaceFactory
    {
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRasterWorkspace).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRasterWorkspace
    {
    }
}

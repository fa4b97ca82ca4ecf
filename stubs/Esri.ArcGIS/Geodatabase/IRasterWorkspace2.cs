// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRasterWorkspace2).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRasterWorkspace2
    {
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRasterProps).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRasterProps
    {
    }
}

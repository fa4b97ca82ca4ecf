// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRaster).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRaster
    {
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRaster2).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRaster2
    {
    }
}

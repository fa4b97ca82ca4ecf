// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IPixelBlock3).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IPixelBlock3
    {
    }
}

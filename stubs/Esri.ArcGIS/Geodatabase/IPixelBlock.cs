// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IPixelBlock).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IPixelBlock
    {
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IPixelBlock3).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IPixelBlock3 : IPixelBlock
    {
        object get_PixelData(int plane);
        void set_PixelData(int plane, object data);
        object get_NoDataMask(int plane);
    }
}

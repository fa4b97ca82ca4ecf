// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IEnumRasterBand).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IEnumRasterBand
    {
        object Next();
        void Reset();
    }
}

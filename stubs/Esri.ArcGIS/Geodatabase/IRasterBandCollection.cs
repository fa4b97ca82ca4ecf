// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRasterBandCollection).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRasterBandCollection
    {
        int Count { get; }
        object Item(int Index);
        IEnumRasterBand Bands { get; }
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRasterBandCollection).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRasterBandCollection
    {
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IMapCache).
namespace ESRI.ArcGIS.Carto
{
    public interface IMapCache
    {
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IMapCache).
namespace ESRI.ArcGIS.Carto
{
    public interface IMapCache
    {
        bool AutoCacheActive { get; set; }
        void EmptyCache();
        void RefreshAutoCache();
        void BuildCache(ESRI.ArcGIS.Geometry.IEnvelope Extent = null);
    }
}

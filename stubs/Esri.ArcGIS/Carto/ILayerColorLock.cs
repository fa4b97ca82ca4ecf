// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ILayerColorLock).
namespace ESRI.ArcGIS.Carto
{
    public interface ILayerColorLock
    {
    }
}

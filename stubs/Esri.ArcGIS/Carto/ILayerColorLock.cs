// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ILayerColorLock).
namespace ESRI.ArcGIS.Carto
{
    public interface ILayerColorLock
    {
        bool get_LayerColorLock(int Index);
        void set_LayerColorLock(int Index, bool locked);
    }
}

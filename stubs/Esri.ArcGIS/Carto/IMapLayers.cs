// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IMapLayers).
namespace ESRI.ArcGIS.Carto
{
    public interface IMapLayers : IMap
    {
        void InsertLayer(ILayer Layer, bool autoArrange, int pos);
        void InsertLayerInGroup(IGroupLayer pGroupLayer, ILayer pLayer, bool unsorted, int Index);
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ICompositeLayer).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Carto
{
    public interface ICompositeLayer
    {
        int Count { get; }
        ILayer get_Layer(int Index);
        IndexedProperty<int, ILayer> Layer { get; }
    }
}

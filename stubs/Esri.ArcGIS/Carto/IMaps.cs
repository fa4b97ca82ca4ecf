// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IMaps).
namespace ESRI.ArcGIS.Carto
{
    public interface IMaps
    {
        int Count { get; }
        IMap get_Item(int index);
        void Add(IMap map);
        IMap Create();
        void Remove(IMap map);
        void Reset();
        IMap Next();
    }
}

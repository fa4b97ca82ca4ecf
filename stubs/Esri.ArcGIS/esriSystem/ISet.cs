// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (ISet).
namespace ESRI.ArcGIS.esriSystem
{
    public interface ISet
    {
        int Count { get; }
        void Add(object unk);
        bool Find(object unk);
        object Next();
        void Remove(object unk);
        void RemoveAll();
        void Reset();
    }
}

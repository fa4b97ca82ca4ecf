// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IArray).
namespace ESRI.ArcGIS.esriSystem
{
    public interface IArray
    {
        int Count { get; }
        void Add(object unk);
        object get_Element(int Index);
        void Insert(int Index, object unk);
        void Remove(int Index);
        void RemoveAll();
    }
}

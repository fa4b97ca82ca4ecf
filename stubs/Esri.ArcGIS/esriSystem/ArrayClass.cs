// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (ArrayClass).
using System.Collections.Generic;

namespace ESRI.ArcGIS.esriSystem
{
    public class ArrayClass : IArray
    {
        private readonly List<object> m_items = new List<object>();

        public int Count => m_items.Count;
        public void Add(object unk) => m_items.Add(unk);
        public object get_Element(int Index) => m_items[Index];
        public void Insert(int Index, object unk) => m_items.Insert(Index, unk);
        public void Remove(int Index) => m_items.RemoveAt(Index);
        public void RemoveAll() => m_items.Clear();
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IndexesClass).
using System;
using System.Collections.Generic;
using System.Linq;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>The indexes of a table.</summary>
    public class IndexesClass : IIndexes
    {
        internal readonly List<IIndex> Items = new List<IIndex>();

        public int IndexCount => Items.Count;

        public IIndex get_Index(int Index) => Items[Index];

    public ESRI.ArcGIS.esriSystem.IndexedProperty<int, IIndex> Index => new ESRI.ArcGIS.esriSystem.IndexedProperty<int, IIndex>(get_Index);

        public void FindIndex(string Name, out int Index)
        {
            Index = Items.FindIndex(i => string.Equals(i.Name, Name, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumIndex FindIndexesByFieldName(string fieldName)
        {
            var found = Items.Where(i => i.Fields.FindField(fieldName) >= 0).ToList();
            return new EnumIndex(found);
        }

        private sealed class EnumIndex : IEnumIndex
        {
            private readonly List<IIndex> m_items;
            private int m_next;

            public EnumIndex(List<IIndex> items)
            {
                m_items = items;
            }

            public IIndex Next() => m_next < m_items.Count ? m_items[m_next++] : null;

            public void Reset()
            {
                m_next = 0;
            }
        }
    }
}

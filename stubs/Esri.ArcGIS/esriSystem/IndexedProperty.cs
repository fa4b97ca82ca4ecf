// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (IndexedProperty).
using System;

namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>
    /// A COM indexed property (like IRow.Value[index]) as C# sees it: reads and writes go to the
    /// object's get_X/set_X methods.
    /// </summary>
    public sealed class IndexedProperty<TIndex, TValue>
    {
        private readonly Func<TIndex, TValue> m_get;
        private readonly Action<TIndex, TValue> m_set;

        public IndexedProperty(Func<TIndex, TValue> get, Action<TIndex, TValue> set = null)
        {
            m_get = get;
            m_set = set;
        }

        public TValue this[TIndex index]
        {
            get { return m_get(index); }
            set
            {
                if (m_set == null) throw new InvalidOperationException("The property is read-only.");
                m_set(index, value);
            }
        }
    }
}

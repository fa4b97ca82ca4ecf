/*
 * Keeps tables in a list addressed by position; a position out of range gives a null or false
 * result rather than an exception. Add returns the new position, and Delete shifts every later
 * table down by one. Positions kept by callers or taken from GetListName therefore go stale after
 * a delete.
 */
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.Common
{
    /// <summary>
    /// Indexed set of 2D tables (the curves of a time series or a tabular object) that share a
    /// line setting.
    /// </summary>
    public class FOGSetOfTabData2D : IFOGSetOfTabData2D
    {
        private readonly List<IFOGTabData2D> m_items = new List<IFOGTabData2D>();

        public int Count
        {
            get { return m_items.Count; }
        }

        /// <summary>
        /// The captions of the tables by their index.
        /// </summary>
        public IDictionary<int, string> GetListName()
        {
            var names = new Dictionary<int, string>();
            for (int i = 0; i < m_items.Count; i++)
            {
                // A null slot keeps its index, with a null caption.
                names.Add(i, m_items[i] == null ? null : m_items[i].Caption);
            }
            return names;
        }

        public IFOGTabData2D Get(int index)
        {
            return IsValidIndex(index) ? m_items[index] : null;
        }

        public bool Set(int index, IFOGTabData2D item)
        {
            if (!IsValidIndex(index))
            {
                return false;
            }
            m_items[index] = item;
            return true;
        }

        public int Add(IFOGTabData2D item)
        {
            m_items.Add(item);
            return m_items.Count - 1;
        }

        public bool Delete(int index)
        {
            if (!IsValidIndex(index))
            {
                return false;
            }
            m_items.RemoveAt(index);
            return true;
        }

        public void Clear()
        {
            m_items.Clear();
        }

        /// <summary>
        /// Stored alongside the tables; nothing here applies it to them.
        /// </summary>
        public IFOGLineSetting LineSetting { get; set; }

        private bool IsValidIndex(int index)
        {
            // Valid positions run from 0 to Count - 1; with no tables there are none.
            return index >= 0 && index < m_items.Count;
        }
    }
}

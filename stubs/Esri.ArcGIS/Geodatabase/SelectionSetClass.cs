// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (SelectionSetClass).
using System;
using System.Collections.Generic;
using System.Linq;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>A set of object ids of one table.</summary>
    public class SelectionSetClass : ISelectionSet
    {
        private readonly List<int> m_oids;

        internal SelectionSetClass(MemoryTable table, IEnumerable<int> oids)
        {
            Table = table;
            m_oids = oids.Distinct().ToList();
        }

        internal MemoryTable Table { get; }

        public int Count => m_oids.Count;
        public IEnumIDs IDs => new EnumIDsClass(m_oids.ToList());
        public ITable Target => Table;

        public void Add(int OID)
        {
            if (!m_oids.Contains(OID)) m_oids.Add(OID);
        }

        /// <summary>Adds Count ids from the array whose first element OIDList is.</summary>
        public unsafe void AddList(int Count, ref int OIDList)
        {
            fixed (int* first = &OIDList)
            {
                for (int i = 0; i < Count; i++) Add(first[i]);
            }
        }

        /// <summary>Adds several ids at once, as the host's AddList does for an array.</summary>
        public void AddList(IEnumerable<int> oids)
        {
            foreach (int oid in oids) Add(oid);
        }

        public unsafe void RemoveList(int Count, ref int OIDList)
        {
            fixed (int* first = &OIDList)
            {
                for (int i = 0; i < Count; i++) m_oids.Remove(first[i]);
            }
        }

        /// <summary>
        /// selType, selOption and selectionContainer are ignored here: with
        /// esriSelectionOptionOnlyOne the library returns at most one id, while this stub returns
        /// every id that matches.
        /// </summary>
        public ISelectionSet Select(IQueryFilter QueryFilter, esriSelectionType selType, esriSelectionOption selOption, IWorkspace selectionContainer)
        {
            var matching = Table.Select(QueryFilter);
            return new SelectionSetClass(Table, m_oids.Where(matching.Contains));
        }

        public void Search(IQueryFilter QueryFilter, bool Recycling, out ICursor Cursor)
        {
            var matching = new HashSet<int>(Table.Select(QueryFilter));
            Cursor = new MemoryCursor(Table, m_oids.Where(matching.Contains).ToList(), MemoryCursor.Mode.Search, QueryFilter);
        }

        public void Update(IQueryFilter QueryFilter, bool Recycling, out ICursor Cursor)
    {
        var matching = new HashSet<int>(Table.Select(QueryFilter));
        Cursor = new MemoryCursor(Table, m_oids.Where(matching.Contains).ToList(), MemoryCursor.Mode.Update, QueryFilter);
    }

    public void Combine(ISelectionSet otherSet, esriSetOperation setOp, out ISelectionSet resultSet)
        {
            var other = new List<int>();
            var ids = otherSet.IDs;
            for (int id = ids.Next(); id != -1; id = ids.Next()) other.Add(id);
            IEnumerable<int> result;
            switch (setOp)
            {
                case esriSetOperation.esriSetUnion: result = m_oids.Union(other); break;
                case esriSetOperation.esriSetIntersection: result = m_oids.Intersect(other); break;
                case esriSetOperation.esriSetDifference: result = m_oids.Except(other); break;
                default: result = m_oids.Except(other).Union(other.Except(m_oids)); break;
            }
            resultSet = new SelectionSetClass(Table, result);
        }

        public void Refresh()
        {
            m_oids.RemoveAll(oid => !Table.Rows.ContainsKey(oid));
        }
    }
}

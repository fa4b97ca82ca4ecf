// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (TableSortClass).
using System;
using System.Collections.Generic;
using System.Linq;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>Sorts the rows a filter selects by one or more fields.</summary>
    public class TableSortClass : ITableSort
    {
        private readonly Dictionary<string, bool> m_ascending = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, bool> m_caseSensitive = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
        private List<int> m_sorted;

        public string Fields { get; set; }
        public IQueryFilter QueryFilter { get; set; }
        public ITable Table { get; set; }

        public ICursor Rows
        {
            get
            {
                if (m_sorted == null) throw new InvalidOperationException("Sort was not called.");
                return new MemoryCursor((MemoryTable)Table, m_sorted, MemoryCursor.Mode.Search, QueryFilter);
            }
        }

        public bool get_Ascending(string Field) => !m_ascending.TryGetValue(Field, out bool a) || a;
        public void set_Ascending(string Field, bool Value) => m_ascending[Field] = Value;
        public bool get_CaseSensitive(string Field) => m_caseSensitive.TryGetValue(Field, out bool c) && c;
        public void set_CaseSensitive(string Field, bool Value) => m_caseSensitive[Field] = Value;

        /// <summary>
        /// TrackCancel is never consulted here, so this sort can't be cancelled as the library's
        /// can.
        /// </summary>
        public void Sort(ESRI.ArcGIS.esriSystem.ITrackCancel TrackCancel)
        {
            // The cast means this stub sorts only MemoryTable rows and throws InvalidCastException
            // for any other table, which the library's TableSort sorts.
            var table = (MemoryTable)Table;
            var oids = table.Select(QueryFilter);
            var fields = (Fields ?? string.Empty).Split(',').Select(f => f.Trim()).Where(f => f.Length > 0).ToList();
            IOrderedEnumerable<int> ordered = null;
            foreach (var field in fields)
            {
                string name = field;
                Comparison<object> compare = (a, b) =>
                {
                    bool aNull = a == null || a is DBNull, bNull = b == null || b is DBNull;
                    if (aNull || bNull) return aNull.CompareTo(bNull) * -1;
                    if (!get_CaseSensitive(name) && a is string sa && b is string sb) return string.Compare(sa, sb, StringComparison.OrdinalIgnoreCase);
                    return WhereClause.Compare(a, b);
                };
                var comparer = Comparer<object>.Create(compare);
                Func<int, object> key = oid => table.ValueOf(oid, name);
                if (ordered == null) ordered = get_Ascending(name) ? oids.OrderBy(key, comparer) : oids.OrderByDescending(key, comparer);
                else ordered = get_Ascending(name) ? ordered.ThenBy(key, comparer) : ordered.ThenByDescending(key, comparer);
            }
            m_sorted = ordered?.ToList() ?? oids;
        }
    }
}

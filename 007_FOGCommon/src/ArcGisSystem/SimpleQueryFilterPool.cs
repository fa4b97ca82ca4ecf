using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Common.ArcGisSystem
{
    /// <summary>
    /// Keeps query filters for reuse: a filter is lent out with new sub fields and where clause
    /// and comes back to the pool when its provider is disposed.
    /// </summary>
    public class SimpleQueryFilterPool
    {
        private readonly Stack<IQueryFilter> m_freeFilters = new Stack<IQueryFilter>();

        /// <summary>
        /// Lends a filter set to the sub fields ("" for all fields) and the where clause.
        /// </summary>
        public QueryFilterProvider GetFreeQueryFilter(string subFields, string whereClause)
        {
            IQueryFilter filter;
            lock (m_freeFilters)
            {
                filter = m_freeFilters.Count > 0 ? m_freeFilters.Pop() : new QueryFilterClass();
            }
            filter.SubFields = string.IsNullOrEmpty(subFields) ? "*" : subFields;
            filter.WhereClause = whereClause ?? string.Empty;
            return new QueryFilterProvider(this, filter);
        }

        private void Return(IQueryFilter filter)
        {
            lock (m_freeFilters)
            {
                m_freeFilters.Push(filter);
            }
        }

        /// <summary>
        /// A filter lent from the pool; Dispose gives it back.
        /// </summary>
        public sealed class QueryFilterProvider : IDisposable
        {
            private SimpleQueryFilterPool m_pool;

            internal QueryFilterProvider(SimpleQueryFilterPool pool, IQueryFilter filter)
            {
                m_pool = pool;
                Filter = filter;
            }

            public IQueryFilter Filter { get; private set; }

            public void Dispose()
            {
                if (m_pool != null)
                {
                    m_pool.Return(Filter);
                    m_pool = null;
                }
            }
        }
    }
}

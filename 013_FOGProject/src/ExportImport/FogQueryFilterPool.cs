/*
 * Recycles ArcGIS query filters: RequestQueryFilter reuses a queued filter with new subfields and
 * where clause, or creates one when the queue is empty, and FreeQueryFilter blanks a filter and
 * queues it. Dispose releases each queued COM filter but not filters still handed out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.ExportImport
{
    public class FogQueryFilterPool : IQueryFilterPool, IDisposable
    {
        #region Members

        public Queue<IQueryFilter> m_freeFilter = new Queue<IQueryFilter>();

        #endregion

        #region Interface Methods

        public IQueryFilter RequestQueryFilter(string fields, string query)
        {
            if (m_freeFilter.Count > 0)
            {
                IQueryFilter freeFilter = m_freeFilter.Dequeue();
                freeFilter.SubFields = fields;
                freeFilter.WhereClause = query;
                return freeFilter;
            }

            return GdbUtils.CreateQueryFilter(fields, query);
        }

        public void FreeQueryFilter(IQueryFilter filter)
        {
            // Blanking leaves no stale query on an idle filter.
            filter.SubFields = string.Empty;
            filter.WhereClause = string.Empty;
            m_freeFilter.Enqueue(filter);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion

        /// <summary>
        /// From the finalizer, disposing is false, so only the field is nulled and no COM object is
        /// released.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_freeFilter != null)
                {
                    foreach (IQueryFilter qf in m_freeFilter)
                    {
                        CommonUtils.ReleaseComObject(qf);
                    }
                    m_freeFilter.Clear();
                }
                System.GC.SuppressFinalize(this);
            }
            // Request and Free must not be called after disposal, since the queue is null then.
            m_freeFilter = null;
        }

        ~FogQueryFilterPool()
        {
            Dispose(false);
        }
    }
}

// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (MemoryCursor).
using System;
using System.Collections.Generic;
using System.Linq;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>Walks the rows a search selected; an update cursor writes back, an insert cursor adds.</summary>
    public class MemoryCursor : ICursor, IFeatureCursor
    {
        internal enum Mode { Search, Update, Insert }

        private readonly MemoryTable m_table;
        private readonly List<int> m_oids;
        private readonly Mode m_mode;
        private int m_next;
        private MemoryRow m_current;

        internal MemoryCursor(MemoryTable table, List<int> oids, Mode mode, IQueryFilter filter)
        {
            m_table = table;
            m_oids = oids;
            m_mode = mode;
        }

        public IFields Fields => m_table.Fields;

        public int FindField(string Name) => m_table.FindField(Name);

        public IRow NextRow()
        {
            while (m_next < m_oids.Count)
            {
                m_current = m_table.Load(m_oids[m_next++]);
                if (m_current != null) return m_current;
            }
            m_current = null;
            return null;
        }

        public IFeature NextFeature() => (IFeature)NextRow();

        public object InsertRow(IRowBuffer buffer)
        {
            if (m_mode != Mode.Insert) throw new InvalidOperationException("The cursor does not insert.");
            var source = (MemoryRow)buffer;
            var row = m_table.NewRowObject(0, (object[])source.Values.Clone());
            return m_table.Store(row, false);
        }

        public object InsertFeature(IFeatureBuffer buffer) => InsertRow(buffer);

        public void UpdateRow(IRow Row)
        {
            if (m_mode != Mode.Update) throw new InvalidOperationException("The cursor does not update.");
            ((MemoryRow)Row).Store();
        }

        public void UpdateFeature(IFeature Object) => UpdateRow(Object);

        public void DeleteRow()
        {
            if (m_mode != Mode.Update) throw new InvalidOperationException("The cursor does not update.");
            if (m_current == null) throw new InvalidOperationException("The cursor is on no row.");
            m_table.DeleteRow(m_current.OID);
        }

        public void DeleteFeature() => DeleteRow();

        /// <summary>
        /// Does nothing here, as InsertRow stores each row at once; an ArcObjects insert cursor
        /// with buffering holds rows until Flush.
        /// </summary>
        public void Flush()
        {
        }
    }
}

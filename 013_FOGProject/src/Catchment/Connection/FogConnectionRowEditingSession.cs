/*
 * Loads the connection rows for one query when constructed, and on SaveChanges writes the edited
 * collection back through the same dataset and query.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Connection {
    class FogConnectionRowEditingSession: IFogConnectionRowEditingSession {
        private readonly string m_query;
        private readonly IFogConnectionRowDataset m_dataset;

        public IFogConnectionTableRowCollection Connections { get; private set; }

        public FogConnectionRowEditingSession(IFogConnectionRowDataset dataset, string query) {
            if (dataset == null)
                throw new ArgumentNullException(nameof(dataset));
            m_dataset = dataset;
            m_query = query;
            Load();
        }

        /// <summary>
        /// Replaces Connections, so unsaved edits to the previous collection drop out of the
        /// session.
        /// </summary>
        public void Load() {
            Connections = m_dataset.GetConnectionTableRows(m_query);
        }

        public void SaveChanges() {
            m_dataset.SetConnectionTableRows(Connections, m_query);
        }
    }
}

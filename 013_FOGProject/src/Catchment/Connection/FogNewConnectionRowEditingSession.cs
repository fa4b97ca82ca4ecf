using System;
using System.Linq;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Connection
{
    /// <summary>
    /// FOG connection table management
    /// </summary>
    internal class FogNewConnectionRowEditingSession : IFogConnectionRowEditingSession
    {
        /// <summary>
        /// Create a new instance of editing session
        /// </summary>
        /// <param name="dataset">Dataset for edit</param>
        public FogNewConnectionRowEditingSession(IFogConnectionRowDataset dataset)
        {
            if (dataset == null)
            {
                throw new ArgumentNullException("dataset");
            }
            // The dataset is stored before Load runs, because Load reads it and would fail on a
            // null field.
            m_dataset = dataset;
            Load();
        }

        /// <summary>
        /// All connections
        /// </summary>
        public IFogConnectionTableRowCollection Connections { get; private set; }

        /// <summary>
        /// Dataset for edit
        /// </summary>
        private readonly IFogConnectionRowDataset m_dataset;

        /// <summary>
        /// Load information from database
        /// </summary>
        public void Load()
        {
            // Replaces the whole collection, so any earlier reference held by a caller keeps the
            // old rows.
            Connections = m_dataset.CreateNewRowCollection();
        }

        /// <summary>
        /// Save changes to database
        /// </summary>
        public void SaveChanges()
        {
            // The second argument is passed as null; the rows written are exactly the current
            // Connections.
            m_dataset.SetConnectionTableRows(this.Connections, null);
        }
    }
}

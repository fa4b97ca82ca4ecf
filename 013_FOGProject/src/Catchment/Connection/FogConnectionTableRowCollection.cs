/*
 * Keeps a list of connection rows and answers queries over it, with each query returning a new
 * collection made by the subclass's CreateInstance. The Find*Items methods split rows by their
 * flags into the delete, update and insert sets that the writing task consumes. The Break methods
 * mark rows unassigned so they join the delete set. Lookup indexes by connection point or runoff
 * source ID scan the list on each call, unless enough lookups are expected to justify a dictionary
 * built once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Connection {
    [DebuggerDisplay("Count = {Count}")]
    public abstract class FogConnectionTableRowCollection: IFogConnectionTableRowCollection {
        protected List<IFogConnectionTableRow> m_connectionTableRows;

        protected FogConnectionTableRowCollection() {
            m_connectionTableRows = new List<IFogConnectionTableRow>();
        }

        /// <summary>
        /// Maps the key the selector takes from each row to the rows that share it; this one class
        /// serves both the connection-point index and the runoff-source index.
        /// </summary>
        protected abstract class Index {
            const int MIN_REQUESTS_COUNT_FOR_REAL_INDEX_BUILDING = 25;
            protected readonly FogConnectionTableRowCollection m_parent;
            private readonly Func<IFogConnectionTableRow, string> m_keySelector;
            /// <summary>
            /// True once the dictionary has been built; until then, lookups scan the parent's rows.
            /// </summary>
            private bool m_isBuilt;
            private Dictionary<string, IFogConnectionTableRowCollection> m_collectionsByConnectionPointId =
                new Dictionary<string, IFogConnectionTableRowCollection>();

            protected Index(FogConnectionTableRowCollection parent, Func<IFogConnectionTableRow, string> keySelector) {
                m_parent = parent;
                m_keySelector = keySelector;
            }

            public void PrepareIndexedAccess(int approximateRequestCount) {
                // Building only pays off for many lookups: a count of 25 keeps linear scans, while
                // 26 builds the dictionary. The dictionary is a snapshot, so rows added to the
                // parent later are not found through a built index. Rows must be non-null here,
                // because the selector is called on each one.
                if (approximateRequestCount > MIN_REQUESTS_COUNT_FOR_REAL_INDEX_BUILDING) {
                    m_isBuilt = true;
                    var rows = m_parent.m_connectionTableRows;
                    for (int i = 0; i < rows.Count; i++) {
                        IFogConnectionTableRow row = rows[i];
                        IFogConnectionTableRowCollection connections;
                        string keyValue = m_keySelector(row);

                        // A row with a null key cannot be a dictionary key, so it is not indexed.
                        if (keyValue == null)
                            continue;
                        if (!m_collectionsByConnectionPointId.TryGetValue(keyValue, out connections))
                            m_collectionsByConnectionPointId[keyValue] = connections = m_parent.CreateInstance(Enumerable.Empty<IFogConnectionTableRow>());

                        connections.Add(row);
                    }
                }
            }

            /// <summary>
            /// Assigned rows whose key equals keyValue. Without a built index (too few expected
            /// lookups) the parent's rows are scanned on each call.
            /// </summary>
            protected IFogConnectionTableRowCollection FindItemsByKey(string keyValue) {
                IEnumerable<IFogConnectionTableRow> candidates;
                if (m_isBuilt) {
                    IFogConnectionTableRowCollection indexed;
                    // A null or unknown key gives an empty result from a built index.
                    candidates = keyValue != null && m_collectionsByConnectionPointId.TryGetValue(keyValue, out indexed)
                        ? (IEnumerable<IFogConnectionTableRow>)indexed
                        : Enumerable.Empty<IFogConnectionTableRow>();
                }
                else {
                    candidates = m_parent.m_connectionTableRows.Where(row => row != null && m_keySelector(row) == keyValue);
                }
                // Assigned is checked at lookup time, so rows that were unassigned after building
                // are filtered out even though they are still in a bucket.
                return m_parent.CreateInstance(candidates.Where(row => row.Assigned).ToList());
            }

            /// <summary>
            /// After Dispose, a built index can no longer be queried, because its dictionary is
            /// gone.
            /// </summary>
            public void Dispose() {
                m_collectionsByConnectionPointId.Clear();
                m_collectionsByConnectionPointId = null;
            }
        }

        protected class ConnectionPointIndex: Index, IConnectionTableIndexForConnectionPoint {
            public ConnectionPointIndex(FogConnectionTableRowCollection parent) : base(parent, row => {
                return row.ConnectionPointID;
            }) {
            }

            public IFogConnectionTableRowCollection FindItemsByConnectionPointID(string connectionPointID) {
                return FindItemsByKey(connectionPointID);
            }
        }

        protected class RunoffSourcePointIndex: Index, IConnectionTableIndexForRunoffSource {
            public RunoffSourcePointIndex(FogConnectionTableRowCollection parent) : base(parent, row => {
                return row.SourceItemID;
            }) {
            }

            public IFogConnectionTableRowCollection FindItemsByRunoffSourceID(string runoffSourceID) {
                return FindItemsByKey(runoffSourceID);
            }
        }

        /// <summary>
        /// Lets the subclass wrap results in its own collection type.
        /// </summary>
        protected abstract IFogConnectionTableRowCollection CreateInstance(IEnumerable<IFogConnectionTableRow> rows);

        public IConnectionTableIndexForConnectionPoint ConstructIndexForConnectionPoint(int approximateRequestCount) {
            var index = new ConnectionPointIndex(this);
            index.PrepareIndexedAccess(approximateRequestCount);
            return index;
        }

        public IConnectionTableIndexForRunoffSource ConstructIndexForRunoffSource(int approximateRequestCount)
        {
            var index = new RunoffSourcePointIndex(this);
            index.PrepareIndexedAccess(approximateRequestCount);
            return index;
        }

        /// <summary>
        /// Matches both the source ID and the dataset name and skips null entries, whereas the
        /// runoff-source index matches the ID only. runoffSourceName must not be null.
        /// </summary>
        public IFogConnectionTableRowCollection FindItemsByRunoffSourceID(IFogRunoffSourceName runoffSourceName) {
            IEnumerable<IFogConnectionTableRow> result = m_connectionTableRows
                .Where(row => row != null && row.Assigned &&
                              row.SourceItemID == runoffSourceName.ID &&
                              row.SourceDatasetName == runoffSourceName.DatasetName);
            return CreateInstance(result);
        }

        /// <summary>
        /// Matches on the point ID only; the point's dataset is not compared.
        /// </summary>
        public IFogConnectionTableRowCollection FindItemsByConnectionPointID(IFogConnectionPointName connectionPointName) {
            IEnumerable<IFogConnectionTableRow> result = m_connectionTableRows
                .Where(row => row.Assigned && row.ConnectionPointID == connectionPointName.ID);
            return CreateInstance(result);
        }

        /// <summary>
        /// Considers only FogConnectionLineRow entries, matched on the source dataset name.
        /// </summary>
        public IFogConnectionTableRowCollection FindItemsByDatasetName(string datasetName) {
            IEnumerable<IFogConnectionTableRow> result = m_connectionTableRows.OfType<FogConnectionLineRow>()
                .Where(row => row.Assigned && (row.SourceDatasetName == datasetName))
                .Select(row => (IFogConnectionTableRow)row);
            return CreateInstance(result);
        }

        /// <summary>
        /// Returns the rows to insert: those that are both assigned and newly created.
        /// </summary>
        public IFogConnectionTableRowCollection FindCreatedItems() {
            var result = m_connectionTableRows.Where(row => row.Assigned && row.Created);
            return CreateInstance(result);
        }

        /// <summary>
        /// Returns the rows to delete: every unassigned row, including created ones, whose OIDs are
        /// then looked up in the table.
        /// </summary>
        public IFogConnectionTableRowCollection FindDeletedItems() {
            var result = m_connectionTableRows.Where(row => !row.Assigned);
            return CreateInstance(result);
        }

        /// <summary>
        /// Returns the rows to update. Created rows are left out even when changed, so they are
        /// inserted once rather than updated.
        /// </summary>
        public IFogConnectionTableRowCollection FindChangedItems() {
            var result = m_connectionTableRows.Where(row => row.Assigned && row.Changed && !row.Created);
            return CreateInstance(result);
        }

        public void Add(IFogConnectionTableRow item) {
            m_connectionTableRows.Add(item);
        }

        public void AddRange(IEnumerable<IFogConnectionTableRow> rowCollection) {
            m_connectionTableRows.AddRange(rowCollection);
        }

        public int Count {
            get { return m_connectionTableRows.Count; }
        }

        public IFogConnectionTableRow this[int index] {
            get { return m_connectionTableRows[index]; }
        }

        public IEnumerator<IFogConnectionTableRow> GetEnumerator() {
            return m_connectionTableRows.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return m_connectionTableRows.GetEnumerator();
        }

        /// <summary>
        /// Unassigns every unlocked row.
        /// </summary>
        public IEnumerable<IFogConnectionTableRow> BreakUnlockedConnections() {
            return BreakUnlockedConnectionsWhere(r => true);
        }

        public IEnumerable<IFogConnectionTableRow> BreakAllConnections() {
            return BreakAllConnectionsWhere(r => true);
        }

        /// <summary>
        /// Only clears Assigned: the endpoints stay set, and a later CheckAssignment call would
        /// assign the row again. Locked rows are never broken here. Returns every row it broke,
        /// including rows that were already unassigned.
        /// </summary>
        public IEnumerable<IFogConnectionTableRow> BreakUnlockedConnectionsWhere(
            Predicate<IFogConnectionTableRow> condition) {
            if (condition == null)
                throw new ArgumentNullException(nameof(condition));

            var result = new List<IFogConnectionTableRow>();
            for (int index = 0; index < Count; index++) {
                IFogConnectionTableRow connection = this[index];
                if (connection.Locked || !condition(connection))
                    continue;
                connection.Assigned = false;
                result.Add(connection);
            }
            return result;
        }

        /// <summary>
        /// Works like the unlocked variant, but ignores Locked.
        /// </summary>
        public IEnumerable<IFogConnectionTableRow> BreakAllConnectionsWhere(Predicate<IFogConnectionTableRow> condition)
        {
            if (condition == null)
                throw new ArgumentNullException(nameof(condition));

            var result = new List<IFogConnectionTableRow>();
            for (int index = 0; index < Count; index++) {
                IFogConnectionTableRow connection = this[index];
                if (!condition(connection))
                    continue;
                connection.Assigned = false;
                result.Add(connection);
            }
            return result;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using FOG.Interfaces;

namespace FOG.Project
{
    /// <summary>
    /// Default implementation of <see cref="IFogConnectionTableRow"/> interface
    /// </summary>
    [DebuggerDisplay("OID = {OID} | CatchmentID = {CatchmentID ?? string.Empty} | ConnectionPointID = {ConnectionPointID ?? string.Empty} | Locked = {Locked}")]
    public class FOGConnectionTableRow : IFogConnectionTableRow
    {
        /// <summary>
        /// Every constructor sets Assigned to true; a row is marked for deletion only by setting
        /// Assigned false later.
        /// </summary>
        public FOGConnectionTableRow(int oid, string catchmentID, string connectionPointID, bool locked, bool created)
        {
            OID = oid;
            CatchmentID = catchmentID;
            ConnectionPointID = connectionPointID;
            Locked = locked;
            Created = created;

            Assigned = true;
        }

        /// <summary>
        /// Used for rows that are not yet in the database: OID -1 and Created true.
        /// </summary>
        public FOGConnectionTableRow(string catchmentID, string connectionPointID, bool locked)
            : this(-1, catchmentID, connectionPointID, locked, true)
        {
        }

        /// <summary>
        /// Used for rows read from the database: the OID is known and Created is false.
        /// </summary>
        public FOGConnectionTableRow(int oid, string catchmentID, string connectionPointID, bool locked)
            : this(oid, catchmentID, connectionPointID, locked, false)
        {
        }

        #region IFogConnectionTableRow members

        /// <summary>
        /// Gets or sets OID (object ID) of row in database (<c>-1</c> when undefined)
        /// </summary>
        public int OID { get; set; }

        /// <summary>
        /// Gets or sets catchment identifier
        /// </summary>
        public string CatchmentID { get; set; }

        /// <summary>
        /// Gets or sets connection point identifier
        /// </summary>
        public string ConnectionPointID { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating whether relationship between
        /// specified catchment and connection point can be modified
        /// </summary>
        public bool Locked { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating whether relationship between
        /// specified catchment and connection point exists
        /// </summary>
        public bool Assigned { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating whether relationship between
        /// specified catchment and connection point was created recently
        /// </summary>
        public bool Created { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating whether relationship between
        /// specified catchment and connection point was changed recently
        /// </summary>
        public bool Changed { get; set; }

        #endregion
    }

    /// <summary>
    /// Default implementation of <see cref="IFogConnectionTableRowCollection"/> interface.
    /// </summary>
    [DebuggerDisplay("Count = {Count}")]
    public class FOGConnectionTableRowCollection : IFogConnectionTableRowCollection
    {
        #region Module level variables

        /// <summary>
        /// Holds rows in insertion order and does not check for duplicates or nulls; only
        /// FindItemsByRunoffAreaID skips null entries.
        /// </summary>
        protected List<IFogConnectionTableRow> m_connectionTableRows;

        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public FOGConnectionTableRowCollection()
        {
            m_connectionTableRows = new List<IFogConnectionTableRow>();
        }

        /// <summary>
        /// Index object that improves performance of searching by runoff source ids.
        /// </summary>
        /// <remarks>This object doesn't define its own interface, because there's no need for a such generality</remarks>
        protected abstract class Index
        {
            /// <summary>
            /// At 25 or fewer expected requests a dictionary is not built; each lookup falls back
            /// to a linear filter over the parent.
            /// </summary>
            private const int MIN_REQUESTS_COUNT_FOR_REAL_INDEX_BUILDING = 25;
            protected readonly FOGConnectionTableRowCollection m_parent;
            private readonly Func<IFogConnectionTableRow, string> m_keySelector;
            private bool m_fakeIndexMode;

            Dictionary<string, IFogConnectionTableRowCollection> m_collectionsByConnectionPointId =
                new Dictionary<string, IFogConnectionTableRowCollection>();

            protected Index(FOGConnectionTableRowCollection parent, Func<IFogConnectionTableRow, string> keySelector)
            {
                m_parent = parent;
                m_keySelector = keySelector;
            }

            /// <summary>
            /// Indexed mode takes a snapshot. Rows added to the parent afterwards are not seen.
            /// </summary>
            public void PrepareIndexedAccess(int approximateRequestCount)
            {
                if (approximateRequestCount > MIN_REQUESTS_COUNT_FOR_REAL_INDEX_BUILDING)
                {
                    var list = m_parent.m_connectionTableRows;
                    for (int i = 0; i < list.Count; i++)
                    {
                        IFogConnectionTableRow row = list[i];
                        IFogConnectionTableRowCollection row_list;
                        // The dictionary throws on a null key, so in indexed mode every row must
                        // have a non-null key and no list entry may be null.
                        string connectionPointId = m_keySelector(row);
                        if (!m_collectionsByConnectionPointId.TryGetValue(connectionPointId, out row_list))
                        {
                            m_collectionsByConnectionPointId[connectionPointId] = row_list = 
                                m_parent.CreateInstance(Enumerable.Empty<IFogConnectionTableRow>());
                        }
                        row_list.Add(row);
                    }
                }
                else
                {
                    // Fake mode reads the live parent on each call, so it does reflect later
                    // additions.
                    m_fakeIndexMode = true;
                }
            }

            protected abstract IFogConnectionTableRowCollection GetValueFromParent(string key);


            /// <summary>
            /// Like the fallback lookups, only rows with Assigned true are returned. A key that is
            /// not found yields a fresh empty collection.
            /// </summary>
            protected IFogConnectionTableRowCollection FindItemsByKey(string key)
            {
                if (m_fakeIndexMode)
                {
                    return GetValueFromParent(key);
                }
                else
                {
                    IFogConnectionTableRowCollection collection;
                    if (m_collectionsByConnectionPointId.TryGetValue(key, out collection))
                    {
                        return m_parent.CreateInstance(collection.Where(row => row.Assigned));
                    }
                    else
                    {
                        return m_parent.CreateInstance(Enumerable.Empty<IFogConnectionTableRow>());
                    }
                }
            }

            /// <summary>
            /// After Dispose the dictionary is null, so a lookup in indexed mode throws; fake mode
            /// still works.
            /// </summary>
            public void Dispose()
            {
                m_collectionsByConnectionPointId.Clear();
                m_collectionsByConnectionPointId = null;
            }
        }

        protected class ConnectionPointIndex : Index, IConnectionTableIndexForConnectionPoint
        {
            public ConnectionPointIndex(FOGConnectionTableRowCollection parent)
                : base(parent, row => row.ConnectionPointID)
            {
            }

            protected override IFogConnectionTableRowCollection GetValueFromParent(string key)
            {
                return m_parent.FindItemsByConnectionPointID(key);
            }

            public IFogConnectionTableRowCollection FindItemsByConnectionPointID(string connectionPointID)
            {
                return FindItemsByKey(connectionPointID);
            }
        }

        protected class RunoffSourcePointIndex : Index, IConnectionTableIndexForRunoffSource
        {
            public RunoffSourcePointIndex(FOGConnectionTableRowCollection parent)
                : base(parent, row => row.CatchmentID)
            {
            }

            protected override IFogConnectionTableRowCollection GetValueFromParent(string key)
            {
                return m_parent.FindItemsByRunoffAreaID(key);
            }

            public IFogConnectionTableRowCollection FindItemsByRunoffSourceID(string runoffSourceID)
            {
                return FindItemsByKey(runoffSourceID);
            }
        }

        public IConnectionTableIndexForConnectionPoint ConstructIndexForConnectionPoint(int approximateRequestCount)
        {
            var indexObject = new ConnectionPointIndex(this);
            indexObject.PrepareIndexedAccess(approximateRequestCount);
            return indexObject;
        }

        public IConnectionTableIndexForRunoffSource ConstructIndexForRunoffSource(int approximateRequestCount)
        {
            var indexObject = new RunoffSourcePointIndex(this);
            indexObject.PrepareIndexedAccess(approximateRequestCount);
            return indexObject;
        }

        /// <summary>
        /// Derived collections override this so that filtered results keep their type. The rows are
        /// shared, not copied, so flag changes on them affect this collection.
        /// </summary>
        protected virtual IFogConnectionTableRowCollection CreateInstance(IEnumerable<IFogConnectionTableRow> rows)
        {
            var result = new FOGConnectionTableRowCollection();
            result.m_connectionTableRows.AddRange(rows);
            return result;
        }

        /// <summary>
        /// Fetches rows with specific catchment id.
        /// </summary>
        /// <param name="runoffAreaId">Filter catchment ID value</param>
        /// <returns>New instance of <c>IFogConnectionTableRowCollection</c> with filtered rows</returns>
        public IFogConnectionTableRowCollection FindItemsByRunoffAreaID(string runoffAreaId)
        {
            // This is the only filter that tolerates null entries; the other Find methods would
            // throw on one.
            var runoffAreaIds =
                from row in m_connectionTableRows
                where row != null && row.Assigned && row.CatchmentID == runoffAreaId
                select row;

            return CreateInstance(runoffAreaIds);
        }

        /// <summary>
        /// Fetches rows with specific connection point id.
        /// </summary>
        /// <param name="connectionPointID">Filter connection point ID value</param>
        /// <returns>New instance of <c>IFogConnectionTableRowCollection</c> with filtered rows</returns>
        public IFogConnectionTableRowCollection FindItemsByConnectionPointID(string connectionPointID)
        {
            var connectionPointIds =
                from row in m_connectionTableRows where row.Assigned && row.ConnectionPointID == connectionPointID select row;

            return CreateInstance(connectionPointIds);
        }

        public IFogConnectionTableRowCollection FindCreatedItems()
        {
            // A created row that was later unassigned shows up only as deleted.
            var createdItems = from row in m_connectionTableRows where row.Assigned && row.Created select row;

            return CreateInstance(createdItems);
        }

        public IFogConnectionTableRowCollection FindDeletedItems()
        {
            var deletedItems = from row in m_connectionTableRows where !row.Assigned select row;

            return CreateInstance(deletedItems);
        }

        public IFogConnectionTableRowCollection FindChangedItems()
        {
            // Created takes priority: a row that is both created and changed is reported only as
            // created, so the created, changed and deleted sets never overlap.
            var deletedItems = from row in m_connectionTableRows where row.Assigned && row.Changed && !row.Created select row;
            return CreateInstance(deletedItems);
        }

        public void Add(IFogConnectionTableRow item)
        {
            m_connectionTableRows.Add(item);
        }

        public void AddRange(IEnumerable<IFogConnectionTableRow> rowCollection)
        {
            m_connectionTableRows.AddRange(rowCollection);
        }

        #region IEnumerable members

        public int Count
        {
            get { return m_connectionTableRows.Count; }
        }

        public IFogConnectionTableRow this[int index]
        {
            get { return m_connectionTableRows[index]; }
        }

        public IEnumerator<IFogConnectionTableRow> GetEnumerator()
        {
            return m_connectionTableRows.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return m_connectionTableRows.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Breaks conection between all catchments and
        /// connection points that are marked as unlocked.
        /// </summary>
        /// <returns>The collection of rows where <c>Assigned</c> property was set to <c>false</c>,
        /// that can be used for update of catchment-to-connection-point relationship in
        /// connection table when method returns</returns>
        public IEnumerable<IFogConnectionTableRow> BreakUnlockedConnections()
        {
            // Locked rows are kept by the inner method, so with a true predicate this breaks every
            // unlocked row.
            return BreakUnlockedConnectionsWhere(delegate { return true; });
        }

        /// <summary>
        /// Breaks conection between all catchments and connection points.
        /// </summary>
        /// <returns>The collection of rows where <c>Assigned</c> property was set to <c>false</c>,
        /// that can be used for update of catchment-to-connection-point relationship in
        /// connection table when method returns</returns>
        public IEnumerable<IFogConnectionTableRow> BreakAllConnections()
        {
            // This ignores Locked and unassigns every row, including locked ones.
            return BreakAllConnectionsWhere(delegate { return true; });
        }

        /// <summary>
        /// Breaks connection between all catchments and
        /// connection points, specified by filter.
        /// In addition, skips locked rows.
        /// </summary>
        /// <param name="condition">Filter condition</param>
        /// <returns>The collection of rows where <c>Assigned</c> property was set to false,
        /// that can be used for update of catchment-to-coneection-point relationship in connection
        /// table when method returns</returns>
        public IEnumerable<IFogConnectionTableRow> BreakUnlockedConnectionsWhere(Predicate<IFogConnectionTableRow> condition)
        {
            if (condition == null)
            {
                throw new ArgumentNullException("condition");
            }

            // The result is built eagerly, so flags are already changed when the method returns,
            // even if the result is never enumerated.
            var result = new List<IFogConnectionTableRow>();

            for (int i = 0; i < Count; i++)
            {
                IFogConnectionTableRow row = this[i];

                // Rows that are already unassigned are added again if they match, so the result
                // can include rows broken earlier.
                if (!row.Locked && condition(row))
                {
                    row.Assigned = false;
                    result.Add(row);
                }
            }
            return result;
        }

        /// <summary>
        /// Breaks connection between all catchments and
        /// connection points, specified by filter.
        /// </summary>
        /// <param name="condition">Filter condition</param>
        /// <returns>The collection of rows where <c>Assigned</c> property was set to false,
        /// that can be used for update of catchment-to-coneection-point relationship in connection
        /// table when method returns</returns>
        public IEnumerable<IFogConnectionTableRow> BreakAllConnectionsWhere(Predicate<IFogConnectionTableRow> condition)
        {
            if (condition == null)
            {
                throw new ArgumentNullException("condition");
            }

            var result = new List<IFogConnectionTableRow>();

            for (int i = 0; i < Count; i++)
            {
                IFogConnectionTableRow row = this[i];

                if (condition(row))
                {
                    row.Assigned = false;
                    result.Add(row);
                }
            }
            return result;
        }
    }
}

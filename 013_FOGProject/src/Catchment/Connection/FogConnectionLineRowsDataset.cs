/*
 * Reads and writes connection-line records in the table of the structure's "ConnectionLine"
 * element, turning each table row into a row object through the subclass's ToConnectionRowObject.
 * GetConnectionTableRows fills a fresh collection from a search cursor. SetConnectionTableRows
 * hands the edited collection to a RowsWritingTask, which derives deletions, updates and inserts
 * from each row's Assigned, Changed and Created flags. Deletes and updates only reach table rows
 * that match the query the rows were read with, and are matched to row objects by OID. Editing
 * sessions pair one read and one write around a single query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Connection {
    public abstract class FogConnectionLineRowsDataset: IFogConnectionRowDataset, IFogConnectionRowDataset2, IFogConnectionRowDatasetImpl {
        /// <summary>
        /// Each read or write takes its query filter from this pool and holds it only inside a
        /// using block.
        /// </summary>
        private readonly SimpleQueryFilterPool m_queryFilterPool = new SimpleQueryFilterPool();

        protected ITable m_connectionTable;
        public IFogStructure Structure { get; }
        public IFogElement ConnectionElement { get; private set; }

        protected FogConnectionLineRowsDataset(IFogStructure structure) {
            if (structure == null)
                throw new ArgumentNullException(nameof(structure));
            Structure = structure;
            InitDatabaseMembers();
        }

        /// <summary>
        /// A null result drops that table row from the collection being filled.
        /// </summary>
        protected abstract IFogConnectionLineRow ToConnectionRowObject(IRow connectionTableRow);

        public abstract IFogConnectionTableRowCollection CreateNewRowCollection();

        /// <summary>
        /// If the structure has no "ConnectionLine" element, both ConnectionElement and
        /// m_connectionTable stay null, and later reads and writes have no table to work on.
        /// </summary>
        private void InitDatabaseMembers() {
            ConnectionElement = Structure["ConnectionLine"];
            if (ConnectionElement != null)
                m_connectionTable = ConnectionElement.ESRITable;
        }


        /// <summary>
        /// The filter comes from the overridable ConstructFilterForUserQuery, so subclasses can
        /// narrow the fetched fields. The cursor and the filter provider are both disposed before
        /// the filled collection is returned.
        /// </summary>
        public IFogConnectionTableRowCollection GetConnectionTableRows(string query) {
            var rows = CreateNewRowCollection();
            using (var filterProvider = ConstructFilterForUserQuery(rows, query)) {
                using (
                    var connectionRows =
                        FOGCursor.MakeSearchCursor(m_connectionTable, filterProvider.Filter, true)) {
                    foreach (var connectionTableRow in connectionRows.Rows) {
                        var connectionRowObject = ToConnectionRowObject(connectionTableRow);
                        if (connectionRowObject != null)
                            rows.Add(connectionRowObject);
                    }
                }
            }
            return rows;
        }

        public void SetConnectionTableRows(IFogConnectionTableRowCollection rows, string query) {
            InstantiateRowWriting(rows, query).Write();
        }

        /// <summary>
        /// Subclasses can return a derived task to change row validation or the fields written.
        /// </summary>
        protected virtual RowsWritingTask InstantiateRowWriting(IFogConnectionTableRowCollection rows, string query) {
            return new RowsWritingTask(this) {
                Query = query,
                Rows = rows
            };
        }

        /// <summary>
        /// By default this ignores the collection and uses the query as it is. The same method
        /// builds the filter that limits deletes and updates in RowsWritingTask.Write.
        /// </summary>
        protected virtual SimpleQueryFilterPool.QueryFilterProvider ConstructFilterForUserQuery(IFogConnectionTableRowCollection rows, string query) {
            return ConstructFilterForInvariantQuery(query);
        }

        protected SimpleQueryFilterPool.QueryFilterProvider ConstructFilterForInvariantQuery(string query) {
            // A null query becomes an empty where clause; for example, EditAllConnections passes
            // null.
            return m_queryFilterPool.GetFreeQueryFilter(string.Empty, query ?? string.Empty);
        }

        /// <summary>
        /// Restricts the fetched fields to the list that FogQueryConstructor.MakeFieldsList builds
        /// for the connection element. The default collection overload does not call this overload.
        /// </summary>
        protected virtual SimpleQueryFilterPool.QueryFilterProvider ConstructFilterForUserQuery(string[] fields,
            string query) {
            return m_queryFilterPool.GetFreeQueryFilter(
                FogQueryConstructor.MakeFieldsList(ConnectionElement, true, false, fields),
                query ?? string.Empty);
        }

        public IFogConnectionRowEditingSession EditConnections(string query) {
            return new FogConnectionRowEditingSession(this, query);
        }

        public IFogConnectionRowEditingSession EditAllConnections() {
            // The null query is turned into an empty where clause by the filter helpers.
            return new FogConnectionRowEditingSession(this, null);
        }

        public IFogConnectionRowEditingSession CreateNewConnections() {
            return new FogNewConnectionRowEditingSession(this);
        }

        /// <summary>
        /// Deletes straight from the table with its own filter, bypassing the row objects and the
        /// filter pool. ConnectionElement must exist, or this throws NullReferenceException.
        /// </summary>
        public void DeleteConnectionsByQueryInvariant(string whereClause) {
            var table = ConnectionElement.ESRITable;
            var filter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);
            table.ClearTable(filter);
            filter.ReleaseComObject();
        }
        
        /// <summary>
        /// An empty LayerFrom falls back to the Catchment element's database name, and an empty
        /// NameObjectFrom means no source. Example: LayerFrom "" with NameObjectFrom "A7" gives a
        /// source made of the Catchment DBName and "A7".
        /// </summary>
        protected IFogRunoffSourceName ReadRunoffSource(IRow connectionTableRow) {
            string layer = ConnectionElement.GetRowValue<string>(connectionTableRow, "LayerFrom");
            string nameObject = ConnectionElement.GetRowValue<string>(connectionTableRow, "NameObjectFrom");
            if (string.IsNullOrEmpty(layer))
                layer = Structure["Catchment"].DBName;
            if (string.IsNullOrEmpty(nameObject))
                return null;
            return new FogRunoffSourceName(layer, nameObject);
        }

        /// <summary>
        /// An empty NameObjectTo means no connection point. An empty LayerTo gives a point
        /// identified by name alone; otherwise the layer name is resolved to an element of the
        /// structure.
        /// </summary>
        protected IFogConnectionPointName ReadConnectionPoint(IRow connectionTableRow) {
            string nameObject = ConnectionElement.GetRowValue<string>(connectionTableRow, "NameObjectTo");
            string layer = ConnectionElement.GetRowValue<string>(connectionTableRow, "LayerTo");

            if (string.IsNullOrEmpty(nameObject))
                return null;
            if (string.IsNullOrEmpty(layer))
                return new FogConnectionPointName(nameObject);
            return new FogConnectionPointName(Structure.GetElementByDatabaseName(layer), nameObject);
        }

        /// <summary>
        /// Performs one write pass over a collection; Rows and Query must be set before Write is
        /// called.
        /// </summary>
        protected class RowsWritingTask {
            readonly FogConnectionLineRowsDataset m_parent;

            public RowsWritingTask(FogConnectionLineRowsDataset parent) {
                m_parent = parent;
            }

            public IFogConnectionTableRowCollection Rows { get; set; }
            public string Query { get; set; }

            protected IFogElement ConnectionElement { get { return m_parent.ConnectionElement; }}
            private ITable ConnectionTable { get { return m_parent.m_connectionTable;} }
            
            protected IFogStructure Structure { get { return m_parent.Structure; } }

            /// <summary>
            /// A filter is built only when there is something to delete or update, because inserts
            /// need none. Deletes and updates run inside the filter's using block, so table rows
            /// outside the query are never touched, even if the collection holds their OIDs.
            /// </summary>
            public void Write() {
                if (Rows == null)
                    throw new InvalidOperationException("Rows are not initialized");

                var deletedRows = Rows.FindDeletedItems();
                var changedRows = Rows.FindChangedItems();
                var newRows = Rows.FindCreatedItems();

                if (deletedRows.Count > 0 || changedRows.Count > 0) {
                    using (var filterProvider = m_parent.ConstructFilterForUserQuery(Rows, Query)) {
                        var deleteUpdateFilter = filterProvider.Filter;
                        DeleteRows(deletedRows, deleteUpdateFilter);
                        UpdateRows(changedRows, deleteUpdateFilter);
                    }
                }
                AddRows(newRows);
            }

            /// <summary>
            /// One row buffer is reused for every insert, and each row's values overwrite the
            /// previous ones. Every row must be an IFogConnectionLineRow, or the Cast throws during
            /// enumeration.
            /// </summary>
            private void AddRows(IFogConnectionTableRowCollection addedRows) {
                if (addedRows.Count <= 0)
                    return;

                using (var insertCursor = FOGCursor.MakeInsertCursor(ConnectionTable, true)) {
                    var buffer = GdbUtils.CreateRowBuffer(ConnectionTable);

                    foreach (IFogConnectionLineRow connection in addedRows.Cast<IFogConnectionLineRow>()) {
                        if (!IsConnectionRowValid(connection))
                            continue;
                        ToConnectionRowBuffer(connection, buffer);
                        insertCursor.InsertRow(buffer);
                    }
                    buffer.ReleaseComObject();
                }
            }
            private void UpdateRows(IFogConnectionTableRowCollection changedRows, IQueryFilter queryFilter) {
                if (changedRows.Count <= 0)
                    return;

                // If the collection holds duplicate OIDs, only the first row object with that OID
                // is written.
                var rows_lookup = changedRows.Cast<IFogConnectionLineRow>().ToLookup(connection => connection.OID);

                using (var updateCursor = FOGCursor.MakeUpdateCursor(ConnectionTable, queryFilter)) {
                    foreach (var row in updateCursor.Rows) {
                        // A table row that matches the filter but has no changed object gives null
                        // here, and the validity check skips it. Example: if the filter yields
                        // OIDs 3, 5 and 8 and only 5 changed, only row 5 is updated.
                        var connection = rows_lookup[row.OID].FirstOrDefault();
                        if (!IsConnectionRowValid(connection))
                            continue;
                        ToConnectionRowBuffer(connection, row);
                        updateCursor.UpdateCurrent();
                    }
                }
            }

            private void DeleteRows(IFogConnectionTableRowCollection deletedRows, IQueryFilter queryFilter) {
                if (deletedRows.Count <= 0)
                    return;

                // Duplicate OIDs collapse, and each cursor row is checked with a single set
                // lookup.
                var deletedRowsHashSet = new HashSet<int>(deletedRows.Select((connection => connection.OID)).Distinct());

                using (var deleteCursor = FOGCursor.MakeUpdateCursor(ConnectionTable, queryFilter)) {
                    foreach (var row in deleteCursor.Rows) {
                        if (deletedRowsHashSet.Contains(row.OID))
                            deleteCursor.DeleteCurrent();
                    }
                }
            }
            
            /// <summary>
            /// Subclasses can reject more rows; a rejected row is neither inserted nor updated.
            /// </summary>
            protected virtual bool IsConnectionRowValid(IFogConnectionTableRow connectionRow) {
                return connectionRow != null;
            }

            /// <summary>
            /// Writes the two endpoints and the Locked flag, but no geometry. RunoffSource and
            /// ConnectionPoint are used without null checks; rows reaching here are Assigned, and
            /// CheckAssignment grants that only when both have non-empty IDs.
            /// </summary>
            protected virtual void ToConnectionRowBuffer(IFogConnectionLineRow connectionRowObject,
                IRowBuffer connectionTableRowBuffer) {
                ConnectionElement.SetRowValue(connectionTableRowBuffer, "NameObjectFrom",
                    connectionRowObject.RunoffSource.ID);
                ConnectionElement.SetRowValue(connectionTableRowBuffer, "LayerFrom",
                    connectionRowObject.RunoffSource.DatasetName);
                ConnectionElement.SetRowValue(connectionTableRowBuffer, "NameObjectTo",
                    connectionRowObject.ConnectionPoint.ID);
                ConnectionElement.SetRowValue(connectionTableRowBuffer, "LayerTo",
                    connectionRowObject.ConnectionPoint.DatasetName);
                ConnectionElement.SetRowValue(connectionTableRowBuffer, "Locked", connectionRowObject.Locked);
            }

        }
    }
}

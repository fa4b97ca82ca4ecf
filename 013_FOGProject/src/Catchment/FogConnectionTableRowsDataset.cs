/*
 * Reads and writes the rows of a geodatabase table that pairs a catchment ID with a connection
 * point ID and a locked flag, using the table element found in Structure. Both public methods
 * first call InitDatabaseMembers, so Structure must be set before either is used.
 * GetConnectionTableRows turns a filtered search cursor into a row collection.
 * SetConnectionTableRows takes the collection's deleted, changed and created items and applies
 * them in that order: deletes and changes go through update cursors over the same where clause,
 * and inserts go through an insert cursor. The shared filter pool supplies the filter for each
 * pass.
 */
using System;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.Catchment
{
    public class FogConnectionTableRowsDataset : IFogConnectionRowDataset
    {
        /// <summary>
        /// Each filter is taken inside a using block, so the provider is disposed when its pass
        /// ends.
        /// </summary>
        protected SimpleQueryFilterPool m_queryFilterPool = new SimpleQueryFilterPool();

        #region Class IFogConnectionTableRowDataset.

        /// <summary>
        /// Set again on every public call; if the element lookup returns null, m_connectionTable
        /// keeps whatever value it held before.
        /// </summary>
        protected IFogElement m_connectionTableElement;
        protected ITable m_connectionTable;

        #endregion

        #region Interface IFogConnectionTableRowDataset
        public IFogStructure Structure { get; set; }

        #endregion

        #region virtual public Methods
        /// <summary>
        /// The table is looked up again on each call, so a Structure replaced between calls is
        /// picked up.
        /// </summary>
        protected virtual void InitDatabaseMembers()
        {
            m_connectionTableElement = Structure[StructureConstants.ConnectionTable.ELEMENT_NAME];

            if (m_connectionTableElement != null)
                m_connectionTable = m_connectionTableElement.ESRITable;
        }


        /// <summary>
        /// A null query becomes an empty where clause. If a lookup or the cursor throws, the rows
        /// read up to that point are returned and the exception is not passed on.
        /// </summary>
        public virtual IFogConnectionTableRowCollection GetConnectionTableRows(string query)
        {
            InitDatabaseMembers();
            IFogConnectionTableRowCollection rowCollection = new FOGConnectionTableRowCollection();

            try
            {
                // Get Field Indexes.
                int catchmentIDIndex = m_connectionTableElement.Fields.FindESRIIndex(StructureConstants.ConnectionTable.CATCHMENT_ID);
                int connectionPointIDIndex = m_connectionTableElement.Fields.FindESRIIndex(StructureConstants.ConnectionTable.CONNECTION_POINT_ID);
                int lockedIndex = m_connectionTableElement.Fields.FindESRIIndex(StructureConstants.ConnectionTable.LOCKED);

                // Get the connection table rows
                using (SimpleQueryFilterPool.QueryFilterProvider provider = m_queryFilterPool.GetFreeQueryFilter(String.Empty, query ?? String.Empty))
                {
                    IQueryFilter queryFilter = provider.Filter;


                    // Search cursor.
                    using (FOGCursor cursor = FOGCursor.MakeSearchCursor(m_connectionTable, queryFilter, true))
                    {
                        foreach (IRow row in cursor.Rows)
                        {
                            var catchmentID = GdbUtils.GetRowValue(row, catchmentIDIndex);
                            var connectionPointID = GdbUtils.GetRowValue(row, connectionPointIDIndex);
                            var locked = GdbUtils.GetRowValue(row, lockedIndex);

                            // A row is skipped if any of the three values is null. For example, a
                            // row with catchment "C1", connection point "P7" and locked 1 becomes
                            // a row holding "C1", "P7" and true, because Convert.ToBoolean maps a
                            // non-zero number to true.
                            if (catchmentID != null && connectionPointID != null && locked != null)
                                rowCollection.Add(new FOGConnectionTableRow(row.OID, (string)catchmentID, (string)connectionPointID, Convert.ToBoolean(locked), false));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // if the rows are not there yet, this exception will be called. silently ignore it and return the collection.
            }

            // Return the collection.
            return rowCollection;
        }


        /// <summary>
        /// Items are matched to stored rows by OID, and only rows that the query selects are
        /// checked. A deleted or changed item whose OID falls outside the query is left as it is in
        /// the table.
        /// </summary>
        public virtual void SetConnectionTableRows(IFogConnectionTableRowCollection rows, string query)
        {
            // Every exception is passed on to the caller, so a failure part way that leaves the
            // earlier deletes, changes or inserts applied is reported.
            try
            {
                InitDatabaseMembers();

                // Get Field Indexes.
                int catchmentIDIndex = m_connectionTableElement.Fields.FindESRIIndex(StructureConstants.ConnectionTable.CATCHMENT_ID);
                int connectionPointIDIndex = m_connectionTableElement.Fields.FindESRIIndex(StructureConstants.ConnectionTable.CONNECTION_POINT_ID);
                int lockedIndex = m_connectionTableElement.Fields.FindESRIIndex(StructureConstants.ConnectionTable.LOCKED);

                // Get deleted and changed rows
                IFogConnectionTableRowCollection removedRows = rows.FindDeletedItems();
                IFogConnectionTableRowCollection changedRows = rows.FindChangedItems();

                // Handle deleted or updated rows.
                if (removedRows.Count > 0 || changedRows.Count > 0)
                {
                    // set the queryFilter.
                    using (SimpleQueryFilterPool.QueryFilterProvider provider = m_queryFilterPool.GetFreeQueryFilter(String.Empty, query ?? String.Empty))
                    {
                        IQueryFilter queryFilter = provider.Filter;

                        // delete first.
                        if (removedRows.Count > 0)
                        {
                            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(m_connectionTable, queryFilter))
                            {
                                // Each cursor row is compared with every removed item, so the work
                                // grows as rows times items. The break stops the search once the
                                // current row has been deleted.
                                foreach (IRow row in cursor.Rows)
                                {
                                    for (int i = 0; i < removedRows.Count; i++)
                                    {
                                        if (removedRows[i].OID == row.OID)
                                        {
                                            cursor.DeleteCurrent();
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // change.
                        if (changedRows.Count > 0)
                        {
                            // This cursor is opened after the delete cursor has been disposed, so
                            // rows deleted above are no longer visited here.
                            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(m_connectionTable, queryFilter))
                            {
                                foreach (IRow row in cursor.Rows)
                                {
                                    for (int i = 0; i < changedRows.Count; i++)
                                    {
                                        var changedRow = changedRows[i];
                                        if (changedRow.OID == row.OID)
                                        {
                                            // All three fields are overwritten from the item, and
                                            // UpdateCurrent writes them back to the row under the
                                            // cursor.
                                            GdbUtils.SetRowValue(row, catchmentIDIndex, changedRow.CatchmentID);
                                            GdbUtils.SetRowValue(row, connectionPointIDIndex, changedRow.ConnectionPointID);
                                            GdbUtils.SetRowValue(row, lockedIndex, changedRow.Locked);
                                            cursor.UpdateCurrent();
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // handle new rows.
                {
                    // Inserts do not depend on the query. New rows get their OIDs from the table,
                    // not from the item's OID.
                    IFogConnectionTableRowCollection newRows = rows.FindCreatedItems();
                    if (newRows.Count > 0)
                    {
                        using (FOGCursor cursor = FOGCursor.MakeInsertCursor(m_connectionTable, true))
                        {
                            // One buffer is reused for every insert. Only the three fields are set
                            // before each InsertRow, so any other field keeps the same value
                            // across the inserted rows.
                            IRowBuffer rowbuffer = GdbUtils.CreateRowBuffer(m_connectionTable);
                            foreach (var row in newRows)
                            {
                                GdbUtils.SetRowValue(rowbuffer, catchmentIDIndex, row.CatchmentID);
                                GdbUtils.SetRowValue(rowbuffer, connectionPointIDIndex, row.ConnectionPointID);
                                GdbUtils.SetRowValue(rowbuffer, lockedIndex, row.Locked);
                                cursor.InsertRow(rowbuffer);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A bare throw passes the exception on with its original stack trace.
                throw;
            }
        }
        #endregion
    }
}

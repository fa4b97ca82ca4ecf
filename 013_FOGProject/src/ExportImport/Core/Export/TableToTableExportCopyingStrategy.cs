/*
 * Exports rows from a source table in two passes that share the base class filters. One pass
 * inserts allowed rows straight into the target through an insert cursor. The other gathers rows
 * that may update existing target rows into a collection of partial row buffers. In both passes,
 * each source row steps the progress bar, rows the row filter rejects are dropped, the row's id is
 * read through IdAdapter, and the sorting filter decides whether that id may be inserted or
 * updated. Failures other than abort and export-import errors are rewrapped with the table name
 * and row id.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.Objects.Row;

namespace FOG.Project.ExportImport.Core.Export
{
    public class TableToTableExportCopyingStrategy : TableToTableCopyingStrategy
    {
        public IIdAdapterForExport IdAdapter { get; set; }

        public void InsertNewRows(ITable sourceTable, ITable targetDataset)
        {
            // Validate must run before the cursors open. It rejects a missing adapter, sorting
            // filter or copying strategy, and fills in the default progress bar and row filter.
            Validate();

            using (var cursor = FOGCursor.MakeInsertCursor(targetDataset, true))
            using (var searchCursor = FOGCursor.MakeSearchCursor(sourceTable, null, true))
            {
                // One id object is created before the loop, and ReadSourceIdValue refills it for
                // each row.
                IFogUniqueRowId rowId = IdAdapter.CreateRowId();

                foreach (IRow sourceRow in searchCursor.Rows)
                {
                    try
                    {
                        ProgressBar.Step();                        

                        if (IsIncorrectRow(sourceRow))
                        {
                            continue;
                        }

                        IdAdapter.ReadSourceIdValue(sourceRow, rowId);                        

                        // Example: with FogInsertUpdateSortingFilter, an id already registered as
                        // existing is skipped here and left for the update pass.
                        if (SortingFilter.CantInsertEntity(rowId))
                        {
                            continue;
                        }

                        var targetRow = GdbUtils.CreateRowBuffer(targetDataset);
                        CopyingStrategy.CopyValues(sourceRow, targetRow);
                        // The subclass hook runs after values are copied and before the row
                        // reaches the cursor, so it can still adjust the buffer.
                        OnInsertingRow(targetRow);
                        cursor.InsertRow(targetRow);
                    }
                    catch (OperationAbortedException)
                    {
                        // Abort and export-import exceptions pass through unchanged, so
                        // cancellation and known errors are not rewrapped.
                        throw;
                    }
                    catch (FogExportImportException)
                    {
                        throw;
                    }
                    catch (Exception e)
                    {
                        // The message includes the table name and the id most recently read into
                        // rowId.
                        throw new Exception(
                            string.Format(Resources.EXPORT_ERROR_TEMPLATE, GdbUtils.GetTableName(sourceTable), rowId), e);
                    }
                }
            }
        }

        protected virtual void OnInsertingRow(IRowBuffer targetRowBuffer)
        {
        }

        public IFogPartialRowBufferUniqueCollection ReadRowsLiableToUpdate(ITable sourceDataset, ITable targetDataset)
        {
            Validate();
            var result = new FogPartialRowBufferUniqueCollection();

            using (var cursor = FOGCursor.MakeSearchCursor(sourceDataset, null, true))
            {
                IFogUniqueRowId rowId = IdAdapter.CreateRowId();

                foreach (IRow sourceRow in cursor.Rows)
                {
                    try
                    {
                        ProgressBar.Step();

                        if (IsIncorrectRow(sourceRow))
                        {
                            continue;
                        }

                        IdAdapter.ReadSourceIdValue(sourceRow, rowId);                        

                        if (SortingFilter.CantUpdateEntity(rowId))
                        {
                            continue;
                        }

                        // Each buffer is built around the current id object, so a fresh id is
                        // created after adding it below. Reusing one id would leave every stored
                        // buffer sharing the same, overwritten id.
                        var targetRowBuffer = new FogPartialRowBuffer(rowId);
                        CopyingStrategy.CopyValues(sourceRow, targetRowBuffer);
                        OnUpdatingRow(sourceRow, targetDataset, targetRowBuffer);
                        result.Add(targetRowBuffer);
                        rowId = IdAdapter.CreateRowId();
                    }
                    catch (OperationAbortedException)
                    {
                        throw;
                    }
                    catch (FogExportImportException)
                    {
                        throw;
                    }
                    catch (Exception e)
                    {
                        throw new Exception(
                            string.Format(Resources.EXPORT_ERROR_TEMPLATE, GdbUtils.GetTableName(sourceDataset), rowId), e);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Subclass hook with access to the source row and target table. It runs before the buffer
        /// is added to the result.
        /// </summary>
        protected virtual void OnUpdatingRow(IRowBuffer sourceRow, ITable targetDataset, 
            FogPartialRowBuffer targetRowBuffer)
        {
        }

        protected override void Validate()
        {
            // Checked before base.Validate, so a missing adapter is reported ahead of the base
            // class checks.
            if (IdAdapter == null)
            {
                throw new InvalidOperationException("IdAdapater is not specified");
            }

            base.Validate();
        }
    }
}

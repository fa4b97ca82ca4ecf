/*
 * Exports the rows of one geodatabase element into the native model. Each row's ID is read,
 * trimmed and checked for being non-empty and unique. The row then either becomes a new item or
 * updates an existing one, depending on whether the ID already exists in the model and on the
 * export mode. The model and the set of existing IDs live in members only for the length of one
 * DoExport call. Subclasses can change how the ID is converted, which rows are skipped, and what
 * happens after each insert or update.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.Properties;
using FOG.Interfaces;
using Evdania.Business.Framework;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal abstract class He7IndependentElementExporter<T> : He7SingleElementCenteredExporter<T> where T : BusinessEntity
    {
        /// <summary>
        /// Set at the start of DoExport and reset to null in its finally block, so hooks can use it
        /// only while the row loop runs.
        /// </summary>
        protected IHe7NativeObjectModel Model { get; private set; }

        protected He7IndependentElementExporter(IFogProject project)
            : base(project)
        {
        }

        protected override void DoExport(IHe7NativeObjectModel model)
        {
            Model = model;
            // The filter is released in the finally block, so a validation exception thrown inside
            // the loop does not leak it.
            var filter = CreateMainSearchFilter();
            try
            {
                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(ExportedElement.ESRITable, filter, true))
                {
                    // Existing IDs are read once before the loop and are not updated as rows are
                    // inserted.
                    CacheExistingIds(model);
                    foreach (IRow row in cursor.Rows)
                    {
                        string id = GetId(row);
                        // A null or empty ID aborts the whole export. The message names the row's
                        // OID and the element's display name, or its DB name when no display name
                        // is set.
                        if (string.IsNullOrEmpty(id))
                        {
                            string elementName = !string.IsNullOrEmpty(ExportedElement.DisplayName)
                                                     ? ExportedElement.DisplayName
                                                     : ExportedElement.DBName;
                            throw new FogValidationException(string.Format(Resources.ROW_WITH_OID_HAS_NO_NAME, row.OID, elementName));
                        }
                        // When the collector rejects the ID, the export stops with a not-unique
                        // error that names the ID and the element.
                        if (!UniqueIdCollector.IsAddingUniqueId(ExportedElement, id))
                        {
                            string elementName = !string.IsNullOrEmpty(ExportedElement.DisplayName)
                                                     ? ExportedElement.DisplayName
                                                     : ExportedElement.DBName;

                            throw new FogValidationException(string.Format(Resources.NOT_UNIQUE_ITEM_IS_FOUND_TEMPLATE,
                                                                           id, elementName));
                        }
                        // Insertion is tried first and update second; a row that passes neither
                        // test is skipped. For example, in Update mode an ID not yet in the model
                        // fails CanInsert, fails CanUpdate, and is skipped.
                        if (CanInsert(id) && !IgnoreInserting(row))
                        {
                            T item = InsertMainItem(model, row, id);
                            OnMainItemInserted(model, row, item);
                        }
                        else if (CanUpdate(id) && !IgnoreUpdating(row))
                        {
                            T item = UpdateMainItem(model, row, id);
                            OnMainItemUpdated(model, row, item);
                        }
                        // Stepped once per row, including skipped rows, so the step count equals
                        // the number of rows the cursor returns.
                        ProgressDialog.Step();
                    }
                }
            }
            finally
            {
                FreeQueryFilter(filter);
                Model = null;
            }
        }

        protected virtual string GetId(IRow row)
        {
            // Trailing whitespace is trimmed and a null value becomes an empty string. For
            // example, "MH01  " becomes "MH01" and null becomes "", which the loop then rejects.
            return ConvertRowIdToString(row.GetRowValue(ExportedElement.Fields.IDField.ESRIIndex))?.TrimEnd(null) ?? string.Empty;
        }

        protected virtual string ConvertRowIdToString(object rowID)
        {
            // The default assumes a string ID field; a value of any other type throws on this
            // cast, and subclasses override the method for other field types.
            return (string) rowID;
        }

        protected virtual void OnMainItemUpdated(IHe7NativeObjectModel model, IRow row, T item)
        {
        }

        protected virtual void OnMainItemInserted(IHe7NativeObjectModel model, IRow row, T item)
        {
        }

        /// <summary>
        /// Filled by CacheExistingIds on each export and read by CanInsert and CanUpdate, so those
        /// two methods rely on DoExport having cached it first.
        /// </summary>
        protected HashSet<string> ExistingItemIds;

        protected virtual void CacheExistingIds(IHe7NativeObjectModel model)
        {
            ExistingItemIds = model.GetAllIdsOfExactType<T>();
        }

        protected virtual bool IgnoreInserting(IRow row)
        {
            return false;
        }

        protected virtual bool IgnoreUpdating(IRow row)
        {
            return false;
        }

        protected virtual bool CanInsert(string id)
        {
            // A new ID is inserted in every mode except Update. With NewOrReplace both branches
            // are possible, with NewElements only inserts happen, and with Update only updates
            // happen.
            return !ExistingItemIds.Contains(id) && ExportMode != He7NativeImportExportMode.Update;
        }

        protected virtual bool CanUpdate(string id)
        {
            // An existing ID is updated in every mode except NewElements.
            return ExistingItemIds.Contains(id) && ExportMode != He7NativeImportExportMode.NewElements;
        }
    }
}

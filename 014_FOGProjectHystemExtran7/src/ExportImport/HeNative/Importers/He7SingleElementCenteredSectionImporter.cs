/*
 * Generic base for importers that copy one entity type T from the native model into one target
 * table, matching entities to rows by their Name and the table's ID field. DoImport stores the
 * model and collects the IDs already in the table. It then updates those rows when the operation
 * allows updates, and afterwards inserts the entities whose IDs were not found. Derived classes
 * supply Assign to fill a row and may narrow the CantInsertEntity and CantUpdateEntity checks.
 * Helper methods set point or line shapes and retag group feature rows, and query filters come
 * from a shared pool that must be freed after use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Project.ExportImport;
using Evdania.Business.Framework;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    public abstract class He7SingleElementCenteredSectionImporter<T> : He7NativeSectionImporter
        where T : BusinessEntity
    {
        protected abstract void Assign(T entity, IRowBuffer row);

        protected He7SingleElementCenteredSectionImporter(FOG.Interfaces.IFogStructure structure)
            : base(structure)
        {
        }

        /// <summary>
        /// Set by PrepareImport; InsertNewRows and GetEntity read it, so PrepareImport must run
        /// first.
        /// </summary>
        protected IHe7NativeObjectModel Model { get; set; }

        /// <summary>
        /// Filled by CollectIdsExistingInTargetDatabase and read by CantInsertEntity, so it is null
        /// until that step has run.
        /// </summary>
        private HashSet<string> ExistingIds { get; set; }

        protected override void DoImport(IHe7NativeObjectModel model)
        {
            PrepareImport(model);
            CollectIdsExistingInTargetDatabase();
            // ExistingIds is collected before either step, so an entity whose ID is already in the
            // table is never inserted a second time, even when the update skipped it.
            if (IsUpdateOperation)
            {
                UpdateExistingRows();
            }
            InsertNewRows();
        }

        protected override void ClearTable(IHe7NativeObjectModel model)
        {
            GdbUtils.ClearTable(ElementToImportInto.ESRITable);
        }

        protected FogSimpleMessages PrepareImport(IHe7NativeObjectModel model)
        {
            // The returned message object is always empty; the only effect is storing the model.
            FogSimpleMessages msg = new FogSimpleMessages();
            Model = model;
            return msg;
        }

        protected void InsertNewRows()
        {
            using (FOGCursor fogCursor = FOGCursor.MakeInsertCursor(ElementToImportInto.ESRITable, true))
            {
                foreach (T item in Model.GetList<T>())
                {
                    try
                    {
                        // Skipped entities do not advance the progress dialog, so the count from
                        // EstimateProgressStepsRequired can exceed the steps actually taken.
                        if (CantInsertEntity(item))
                            continue;
                        ProgressDialog.Step();
                        IRowBuffer rowBuffer = GdbUtils.CreateRowBuffer(ElementToImportInto.ESRITable);
                        Assign(item, rowBuffer);
                        // The rows updater is notified after Assign has filled the buffer and
                        // before the insert writes it.
                        Structure.ObjectGroupFactory.DatasetRowsUpdater.OnCreatingRow(rowBuffer, ElementToImportInto.ESRITable);
                        fogCursor.InsertRow(rowBuffer);
                    }
                    catch (OperationAbortedException)
                    {
                        // Cancellation is rethrown unchanged rather than wrapped like other
                        // failures, so it can stop the whole import.
                        throw;
                    }
                    catch (FogCursorSpatialIndexInvalidGridSizeException ex)
                    {
                        // A spatial index grid size failure becomes an import exception that names
                        // the table and the entity and adds the spatial index explanation.
                        throw new FOG.Project.ExportImport.FogExportImportException(string.Format(FOG.Common.Properties.Resources.IMPORT_ERROR_TEMPLATE, ElementToImportInto.DBName, item.Name) + "." + Environment.NewLine + FOG.Common.Properties.Resources.THE_SPATIAL_INDEX_DOES_NOT_ALLOW_TO_IMPORT_THIS_ENTITY + "." + Environment.NewLine + Environment.NewLine + FOG.Project.HystemExtran7.Properties.Resources.FAILED_TO_IMPORT_DURING_EDIT_MODE_WITH_SPATIAL_INDEX_CONSERVED, ex);
                    }
                    catch (Exception ex)
                    {
                        // Any other failure is wrapped with the table's DBName and the entity
                        // name; the first failure ends the whole insert loop.
                        throw new FOG.Project.ExportImport.FogExportImportException(string.Format(FOG.Common.Properties.Resources.IMPORT_ERROR_TEMPLATE, ElementToImportInto.DBName, item.Name), ex);
                    }
                    // Only entities written without an exception reach this point, so the list
                    // holds the names that were actually inserted.
                    if (ListIdModifiedObjects != null)
                    {
                        ListIdModifiedObjects.Add(item.Name);
                    }
                }
            }
        }

        protected virtual bool CantInsertEntity(T entity)
        {
            // Rejects every entity when inserts are not allowed, and rejects an entity whose Name
            // matches an ID found in the table, so a repeated import does not create duplicates.
            return !IsInsertOperation || ExistingIds.Contains(entity.Name);
        }

        protected void UpdateExistingRows()
        {
            // Only rows with a non-null ID are visited, and each ID is looked up in the model.
            IQueryFilter queryFilter = CreateMainSearchFilter();
            using (FOGCursor fogCursor = FOGCursor.MakeUpdateCursor(ElementToImportInto.ESRITable, queryFilter))
            {
                using (FOG.Interfaces.IFogDatasetRowUpdateSession updateRowSession = Structure.ObjectGroupFactory.DatasetRowsUpdater.CreateRowUpdateSession())
                {
                    int idFieldIndex = ElementToImportInto.Fields.IDField.ESRIIndex;
                    foreach (IRow row in fogCursor.Rows)
                    {
                        string id = (string)GdbUtils.GetRowValue(row, idFieldIndex);
                        try
                        {
                            T entity = GetEntity(id);
                            if (CantUpdateEntity(entity))
                                continue;
                            ProgressDialog.Step();
                            Assign(entity, row);
                            // The update session is told about the change after Assign fills the
                            // row and before UpdateCurrent writes it.
                            updateRowSession.OnChangingRow(row);
                            fogCursor.UpdateCurrent();
                        }
                        catch (OperationAbortedException)
                        {
                            throw;
                        }
                        catch (Exception ex)
                        {
                            // Update failures are reported with the element's DisplayName and the
                            // row ID, while insert failures use DBName and the entity name.
                            throw new FOG.Project.ExportImport.FogExportImportException(string.Format(FOG.Common.Properties.Resources.IMPORT_ERROR_TEMPLATE, ElementToImportInto.DisplayName, id), ex);
                        }
                        if (ListIdModifiedObjects != null)
                        {
                            ListIdModifiedObjects.Add(id);
                        }
                    }
                }
            }
            // The pooled filter is returned after both the session and the cursor are disposed.
            FreeQueryFilter(queryFilter);
        }

        protected virtual bool CantUpdateEntity(T entity)
        {
            // A table ID with no matching entity in the model yields null, and that row is left
            // unchanged.
            return !IsUpdateOperation || entity == null;
        }

        protected virtual T GetEntity(string id)
        {
            return Model.GetEntity<T>(id);
        }

        protected void AssignToPoint(IRowBuffer row, double? x, double? y)
        {
            IFeatureBuffer featureBuffer = (IFeatureBuffer)row;
            // Null coordinates become 0.
            ESRI.ArcGIS.Geometry.IPoint point = GeometryUtils.CreatePoint(x.GetValueOrDefault(), y.GetValueOrDefault(), ElementToImportInto.ESRISpatialReference);
            featureBuffer.Shape = point;
        }

        protected void AssignToMiddlePoint(IRowBuffer row, double? x1, double? y1, double? x2, double? y2)
        {
            // Nulls count as 0 before averaging, e.g. (0,0) and (10,4) give (5,2).
            AssignToPoint(row, new double?((x1.GetValueOrDefault() + x2.GetValueOrDefault()) / 2.0), new double?((y1.GetValueOrDefault() + y2.GetValueOrDefault()) / 2.0));
        }

        protected void AssignToLine(IRowBuffer row, double? x1, double? y1, double? x2, double? y2)
        {
            IFeatureBuffer featureBuffer = (IFeatureBuffer)row;
            ESRI.ArcGIS.Geometry.IPoint fromPoint = GeometryUtils.CreatePoint(x1.GetValueOrDefault(), y1.GetValueOrDefault(), ElementToImportInto.ESRISpatialReference);
            ESRI.ArcGIS.Geometry.IPoint toPoint = GeometryUtils.CreatePoint(x2.GetValueOrDefault(), y2.GetValueOrDefault(), ElementToImportInto.ESRISpatialReference);
            ESRI.ArcGIS.Geometry.IPolyline polyline = GeometryUtils.CreatePolyline(new ESRI.ArcGIS.Geometry.IPoint[2] { fromPoint, toPoint });
            featureBuffer.Shape = polyline;
        }

        protected void CollectIdsExistingInTargetDatabase()
        {
            ExistingIds = new HashSet<string>();
            IQueryFilter queryFilter = CreateMainSearchFilter();
            try
            {
                using (FOGCursor fOdbCursor = FOGCursor.MakeSearchCursor(ElementToImportInto.ESRITable, queryFilter, true))
                {
                    int idFieldIndex = ElementToImportInto.Fields.IDField.ESRIIndex;
                    foreach (IRow row in fOdbCursor.Rows)
                    {
                        string id = (string)GdbUtils.GetRowValue(row, idFieldIndex);
                        if (!ExistingIds.Contains(id))
                        {
                            ExistingIds.Add(id);
                        }
                    }
                }
            }
            finally
            {
                // The filter is freed even if the search fails, so the pool always gets it back.
                FreeQueryFilter(queryFilter);
            }
        }

        public override int EstimateProgressStepsRequired(IHe7NativeObjectModel model)
        {
            // Counts every T in the model, including entities that are skipped later.
            return model.GetCount<T>();
        }

        public override string Name
        {
            get
            {
                // When no name has been assigned, this falls back to the target element's
                // DisplayName, or to an empty string when no element is set.
                return base.Name ?? (ElementToImportInto == null ? string.Empty : ElementToImportInto.DisplayName);
            }
            protected set
            {
                base.Name = value;
            }
        }

        #region Query Filters

        protected IQueryFilter CreateMainSearchFilter()
        {
            // The filter selects rows whose ID field is not null; callers must hand it back
            // through FreeQueryFilter.
            return FilterPool.RequestQueryFilter(string.Empty, string.Format("{0} IS NOT NULL", ElementToImportInto.Fields.IDField.ESRIName));
        }

        protected void FreeQueryFilter(IQueryFilter queryFilter)
        {
            FilterPool.FreeQueryFilter(queryFilter);
        }

        #endregion

        /// <summary>
        /// Retags group feature rows that refer to this entity's Name under a sibling element type,
        /// so they refer to the target element instead. For example, importing a Weir named W1
        /// gives rows with ElementId W1 and the Pipe DBName the Weir DBName. Entities that are
        /// neither KanteDO nor KnotenDO leave the set empty, and nothing changes.
        /// </summary>
        protected void UpdateGroupAssignmentsForEntity(T entity)
        {
            HashSet<string> connectedObjectsInternalNames = new HashSet<string>();

            if (entity is Evdania.Extran.Data.DataObjects.KanteDO) // lines
            {
                connectedObjectsInternalNames = new HashSet<string> { "Pipe", "Weir", "Valve", "Orifice", "Pump", "HController", "QController" };
            }
            else if (entity is Evdania.Extran.Data.DataObjects.KnotenDO) // Nodes
            {
                connectedObjectsInternalNames = new HashSet<string> { "Manhole", "Basin", "Soakaway" };
            }

            // Remove the entity's type from the set:
            if (connectedObjectsInternalNames.Contains(this.ElementToImportInto.InternalName))
            {
                connectedObjectsInternalNames.Remove(this.ElementToImportInto.InternalName);
            }

            if (!connectedObjectsInternalNames.Any())
                // no element types are to be set. Skip.
                return;

            // Convert database names of all connected element types:
            IEnumerable<string> dbNames = connectedObjectsInternalNames.Select(
                internalName => this.Structure[internalName].DBName);

            // Select datasets:
            FOG.Interfaces.IFogElement groupFeatures = this.Structure["GroupFeatures"];

            // Create Query:
            string elementTypeFilter = FogQueryConstructor.IdFieldInList(groupFeatures, "ElementType", dbNames);

            string idFilter = FogQueryConstructor.FieldEquals(
                groupFeatures, "ElementId", entity.Name);

            var filterQualifiedGroupFeatures = FogQueryConstructor.And(elementTypeFilter, idFilter);

            // This filter is created directly rather than taken from the pool, so it does not pass
            // through FreeQueryFilter.
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, filterQualifiedGroupFeatures);

            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(groupFeatures.ESRITable, queryFilter))
            {
                foreach (IRow row in cursor.Rows)
                {
                    // Each matching row gets the target element's DBName and is written
                    // immediately.
                    groupFeatures.SetRowValue(row, "ElementType", ElementToImportInto.DBName);
                    cursor.UpdateCurrent();
                }
            }
        }
    }
}

/*
 * Copies a selected part of one project into another project. The caller sets SourceProject, and
 * optionally ProgressBar, then calls CutTo. CutTo stores the target, rebuilds the target's spatial
 * indexes when both map coordinate systems match, and then copies content inside one edit session.
 * Parameter tables are copied whole into cleared target tables. Network tables are filtered by a
 * name selection built from the source layers' selected features and their related objects.
 * Subclasses supply catchment copying and may add network-dependent parameters or change the row
 * membership test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geoprocessing;
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.ProjectManagement;
using FOG.Project.Structure;
using FOG.Common.Properties;

namespace FOG.Project
{
    public abstract class FogProjectContentCutter
    {
        /// <summary>
        /// Must be set before CutTo is called, because SourceStructure and the equality check both
        /// dereference it.
        /// </summary>
        public IFogProject SourceProject { get; set; }

        protected IFogStructure SourceStructure
        {
            get { return SourceProject.Structure; }
        }

        public IFogProgressBar ProgressBar { get; set; }

        /// <summary>
        /// Stays null until CutTo assigns it, so TargetStructure and every copy step work only
        /// during a cut.
        /// </summary>
        protected IFogProject TargetProject { get; private set; }

        protected IFogStructure TargetStructure
        {
            get { return TargetProject.Structure; }
        }

        public void CutTo(IFogProject other, CutProjectOptions options)
        {
            if (other == null)
                throw new FogProjectManagementException(Resources.CUT_PROJECT_MISSING_TARGET_PROJECT);
            // Cutting a project into itself is refused before any state changes.
            if (SourceProject.Equals(other))
                throw new FogProjectManagementException(Resources.CUT_PROJECT_TARGET_PROJECT_EQUALS_CURRENT);

            TargetProject = other;

            // A dummy bar lets every later step call Message, Initialize and Step without null
            // checks.
            if (ProgressBar == null)
                ProgressBar = new DummyProgressBar();

            // The using block disposes the bar when CutTo ends, including a bar the caller
            // supplied, so that bar cannot be reused for another cut.
            using (ProgressBar)
            {
                try
                {
                    // Indexes are adjusted before any rows are inserted, so they are rebuilt on
                    // the target's structure rather than after the copy.
                    TryCopySpatialIndices();
                    CopyContent(options);
                }
                finally
                {
                    // Collecting, waiting for finalizers and collecting again releases the runtime
                    // wrappers of geodatabase objects left by the cursors, even when the copy
                    // throws.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                }
            }
        }

        /// <summary>
        /// Does nothing unless the source and target map coordinate systems match, ignoring
        /// precision. For each target feature class in the target map's coordinate system, it drops
        /// the spatial index. It then rebuilds the index with the grid size of the source element
        /// that has the same internal name.
        /// </summary>
        private void TryCopySpatialIndices()
        {
            ISpatialReference sourceSr = SourceProject.Metadata.MapSpatialReference;
            ISpatialReference targetSr = TargetProject.Metadata.MapSpatialReference;

            if (GeometryUtils.AreCoordinateSystemsEqualNoPrecisionControl(sourceSr, targetSr) == false)
                return;

            var optimizer = new FogSpatialIndexOptimizer();
            PrepareProgressDialogForSpatialIndex(targetSr);

            foreach (var element in TargetStructure.Elements)
            {
                try
                {
                    ProgressBar.Message = string.Format(Resources.CREATING_SPATIAL_INDEX_TEMPLATE,
                        (!string.IsNullOrEmpty(element.DisplayName) ? element.DisplayName : element.DBName));

                    if (element.ESRIFeatureClass == null ||
                        GeometryUtils.AreCoordinateSystemsEqualNoPrecisionControl(
                            element.ESRISpatialReference, targetSr) == false)
                    {
                        ProgressBar.Step();
                        continue;
                    }

                    // A missing source element or shape field throws here, and the general catch
                    // below swallows it. No Step is recorded for that element.
                    double gridSize = GetSpatialIndexGridSize(SourceStructure[element.InternalName]);

                    optimizer.DropSpatialIndex(element.ESRIFeatureClass);
                    // Tabular classes keep the dropped state and get no new index.
                    if (!FogTabularDataDestinctor.Default.IsTabularDataClass(element.ESRIFeatureClass))
                        optimizer.ChangeSpatialIndex(element.ESRIFeatureClass, gridSize, new DummyProgressBar());

                    ProgressBar.Step();
                }
                catch (OperationAbortedException)
                {
                    throw;
                }
                catch (Exception)
                {
                    // Not important to handle if this operation throwes exceptions
                }
            }
        }

        /// <summary>
        /// Counts only the elements that pass the same feature-class and coordinate-system test
        /// used in the loop, so the bar's total matches the elements that get indexed.
        /// </summary>
        private void PrepareProgressDialogForSpatialIndex(ISpatialReference mainTargetSpatialReference)
        {
            int layerCount = 0;
            foreach (var element in TargetStructure.Elements)
                if (element.ESRIFeatureClass != null &&
                    GeometryUtils.AreCoordinateSystemsEqualNoPrecisionControl(
                        element.ESRISpatialReference, mainTargetSpatialReference))
                {
                    layerCount++;
                }

            ProgressBar.Initialize(Resources.ADJUSTING_SPATIAL_INDEX, layerCount);
        }

        /// <summary>
        /// Returns the first grid level (index 0) of the shape field's geometry definition. The
        /// shape field is found by the name the element reports.
        /// </summary>
        private static double GetSpatialIndexGridSize(IFogElement element)
        {
            int fieldIndex = element.ESRIFeatureClass.Fields.FindField(element.Fields.ShapeFieldName);

            if (fieldIndex < 0)
                throw new InvalidOperationException("Shape field is not existing in feature class.");

            return element.ESRIFeatureClass.Fields.get_Field(fieldIndex).GeometryDef.get_GridSize(0);
        }

        /// <summary>
        /// All writes happen in one edit session without undo. StopEditing(true) runs in finally,
        /// so whatever was written before an exception is saved.
        /// </summary>
        private void CopyContent(CutProjectOptions options)
        {
            var workspaceEditor = (IWorkspaceEdit)TargetStructure.Workspace;

            workspaceEditor.StartEditing(false);

            try
            {
                // Whole parameter tables are copied first. They do not depend on the selection.
                CopyNetworkIndependentParameters();

                IFOGObjectNameSelection objNameSelection = new FOGObjectNameSelection();
                foreach (IFogObjectGroup group in SourceStructure.ObjectGroupFactory.Groups)
                {
                    // Each group contributes its selected features first, and then the objects
                    // those features pull in.
                    IFogGroupObjectNamesList selectedObjectNames = AddAllSelectedItemsOfGroup(group, objNameSelection);
                    AddAllDependetItems(options, selectedObjectNames, group, objNameSelection);
                }

                // The total is the number of selected names. CopyTable steps once per inserted
                // row, so the bar advances row by row.
                ProgressBar.Initialize(Resources.COPYING, objNameSelection.Count);

                CopyNetworkData(objNameSelection);
                CopyCatchments(objNameSelection, options.IncludeCatchments);

                CopyNetworkDependentParameters(objNameSelection);
            }
            finally
            {
                workspaceEditor.StopEditing(true);
            }
        }

        /// <summary>
        /// Child groups (those with a ParentGroupName) add their parents. Top-level groups add
        /// connected manholes for pipes when requested, connection points when requested, and
        /// dependent child objects. Manholes recurse so their own dependents join the selection
        /// too.
        /// </summary>
        private void AddAllDependetItems(CutProjectOptions options, IFogGroupObjectNamesList objectNames,
            IFogObjectGroup group, IFOGObjectNameSelection objNameSelection)
        {
            // An empty list ends the recursion, for example when a pipe selection has no
            // associated manholes.
            if (objectNames.Count <= 0)
                return;

            if (!string.IsNullOrEmpty(group.ParentGroupName))
            {
                // add parents
                objNameSelection.Include(group.GetAllParentNames(objectNames, true,
                    !options.IncludeManholesConnectedToPipes));
            }
            else
            {
                // Only the top-level "Pipe" group pulls in manholes. The recursive call then
                // treats them like any other selected group.
                if (group.GroupName == "Pipe" && options.IncludeManholesConnectedToPipes)
                {
                    // add manholes conected to pipes
                    IFogGroupObjectNamesList manholeNames = group.GetAssociatedNames(objectNames, "Manhole");
                    if (manholeNames.Count > 0)
                    {
                        objNameSelection.Add(manholeNames);
                        var manholeGroup = SourceStructure.ObjectGroupFactory.GetGroup("Manhole");
                        AddAllDependetItems(options, manholeNames, manholeGroup, objNameSelection);
                    }
                }
                // Connection points are added only from the group the catchment structure names as
                // their parent, and only when the option is set.
                if (group.GroupName == SourceStructure.Catchment.ConnectionPointParent && options.IncludeConnectionPoints)
                {
                    // add connection points
                    objNameSelection.Add(group.GetAssociatedNames(objectNames, "ConnectionPoint"));
                }

                foreach (var associatedGroupDescription in group.AssociatedGroupDescriptions.Values)
                {
                    // Connection points are handled only by the option-controlled branch above, so
                    // the generic loop skips them.
                    if (associatedGroupDescription.GroupName == "ConnectionPoint")
                        continue;

                    // Only associated groups that themselves have a parent and are marked
                    // Dependent are added as children.
                    if (!string.IsNullOrEmpty(
                            SourceStructure.ObjectGroupFactory.GetGroup(associatedGroupDescription.GroupName)
                                .ParentGroupName) &&
                        associatedGroupDescription.AssociatedType == fogGroupAssociationType.Dependent)
                    {
                        foreach (IFOGObjectName childObjectName in group.GetAssociatedNames(objectNames,
                                     associatedGroupDescription.GroupName))
                        {
                            objNameSelection.Add(childObjectName, !options.IncludeManholesConnectedToPipes);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the selected features of the group's layer and builds one name per feature from
        /// its ID field value and OID. Groups without a layer or selection return an empty list. On
        /// an exception, the list is returned with whatever was read before the failure. Only a
        /// list that was fully read is added to the selection.
        /// </summary>
        private IFogGroupObjectNamesList AddAllSelectedItemsOfGroup(IFogObjectGroup group,
            IFOGObjectNameSelection objNameSelection)
        {
            IFogGroupObjectNamesList returnValue = new FogGroupObjectNamesList();
            try
            {
                IFogElement sourceElement = SourceStructure[group.GroupName];
                if (sourceElement.ESRIFeatureLayer != null && CartoUtils.HasNotEmptySelection(sourceElement.ESRIFeatureLayer))
                {
                    using (var cursor = FOGCursor.MakeSearchCursor(sourceElement.ESRIFeatureLayer, null, true, CursorOptions.Selected))
                    {
                        int idIndex = sourceElement.Fields.IDField.ESRIIndex;
                        foreach (IFeature feature in cursor.Features)
                        {
                            string id = Convert.ToString(GdbUtils.GetRowValue(feature, idIndex));
                            returnValue.Add(group.CreateObjectName(id, feature.OID));
                        }
                    }

                    objNameSelection.Add(returnValue);
                }
            }
            catch (Exception)
            {
                // Return empty selection
            }

            return returnValue;
        }

        /// <summary>
        /// Copies control parameters, base simulation tables, configurations, scenarios and
        /// catchment tables in that order. Each one is a full-table copy.
        /// </summary>
        private void CopyNetworkIndependentParameters()
        {
            CopyTablesIntoStructure(SourceStructure.GetElementNamesByClassType(ObjectClassType.ControlParameter), TargetStructure);
            CopyTablesIntoStructure(SourceStructure.Simulation.BaseSimulationTableNames, TargetStructure);
            CopyTablesIntoStructure(SourceStructure.GetElementNamesByClassType(ObjectClassType.Configuration), TargetStructure);
            CopyTablesIntoStructure(SourceStructure.GetElementNamesByClassType(ObjectClassType.Scenario), TargetStructure);
            CopyTablesIntoStructure(SourceStructure.GetElementNamesByClassType(ObjectClassType.Catchment), TargetStructure);
        }

        /// <summary>
        /// For each name, clears the target table and inserts every source row, mapping fields by
        /// name. Any failure, an abort included, is wrapped in one generic exception. Tables copied
        /// before the failure stay filled.
        /// </summary>
        protected void CopyTablesIntoStructure(IList<string> tableNames, IFogStructure targetStructure)
        {
            try
            {
                foreach (string tableName in tableNames)
                {
                    IFogElement sourceElement = SourceStructure[tableName];

                    using (FOGCursor sourceCursor = FOGCursor.MakeSearchCursor(sourceElement.ESRITable, null, true))
                    {
                        IFogElement targetElement = targetStructure[tableName];

                        GdbUtils.ClearTable(targetElement.ESRITable);

                        using (FOGCursor targetCursor = FOGCursor.MakeInsertCursor(targetElement.ESRITable, true))
                        {
                            var copier = new RowValueCopier();
                            copier.InitializeMappingByName(sourceElement.ESRITable, targetElement.ESRITable);

                            // One buffer is reused for every row. CopyValues overwrites the mapped
                            // fields before each insert.
                            IRowBuffer buffer = GdbUtils.CreateRowBuffer(targetElement.ESRITable);
                            foreach (IRow row in sourceCursor.Rows)
                            {
                                copier.CopyValues(row, buffer);
                                targetCursor.InsertRow(buffer);
                            }

                            CommonUtils.ReleaseComObjects(buffer, buffer);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(Resources.CUT_PROJECT_TABLE_COPYING_ERROR, ex);
            }
        }

        /// <summary>
        /// Copies every selected group except catchment elements, which CopyCatchments handles.
        /// Aborts pass through unwrapped, and other errors are wrapped.
        /// </summary>
        protected virtual void CopyNetworkData(IFOGObjectNameSelection objNameSelection)
        {
            try
            {
                IEnumerable<string> groupNamesWithoutCatchments =
                    objNameSelection.GroupNames.Except(SourceStructure.Catchment.FOGCatchmentElementNames);
                foreach (string groupName in groupNamesWithoutCatchments)
                {
                    CopyTable(TargetStructure, objNameSelection.GetAllFromGroup(groupName));
                }
            }
            catch (OperationAbortedException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new Exception(Resources.CUT_PROJECT_NETWORK_COPYING_ERROR, ex);
            }
        }

        /// <summary>
        /// Runs after network data, inside the edit session, with the progress bar already
        /// initialized. includeAreas comes from options.IncludeCatchments.
        /// </summary>
        protected abstract void CopyCatchments(IFOGObjectNameSelection objNameSelection, bool includeAreas);

        /// <summary>
        /// Scans the whole source table and inserts only rows that IsMemberOfSelection accepts. The
        /// lookup is by OID in the group's name list. A null list copies nothing.
        /// </summary>
        protected void CopyTable(IFogStructure targetStructure, IFogGroupObjectNamesList objectNames)
        {
            if (objectNames == null)
                return;

            string groupName = objectNames.ListGroup.GroupName;

            IFogElement sourceElement = SourceStructure[groupName];
            ITable sourceTable = sourceElement.ESRITable;

            ITable targetTable = targetStructure[groupName].ESRITable;

            using (FOGCursor sourceCursor = FOGCursor.MakeSearchCursor(sourceTable, null, true))
            {
                using (FOGCursor targetCursor = FOGCursor.MakeInsertCursor(targetTable, true))
                {
                    if (sourceCursor == null || targetCursor == null)
                        throw new Exception("One of copy cursors in null");

                    var copier = new RowValueCopier();
                    copier.InitializeMappingByName(sourceTable, targetTable);

                    IRowBuffer buffer = GdbUtils.CreateRowBuffer(targetTable);
                    foreach (IRow sourceRow in sourceCursor.Rows)
                    {
                        // The ID is null when the field value is null. The base membership test
                        // ignores it.
                        var id = GdbUtils.GetRowValue(sourceRow, sourceElement.Fields.IDField.ESRIIndex)?.ToString();

                        if (IsMemberOfSelection(groupName, id, objectNames.Get(sourceRow.OID)))
                        {
                            copier.CopyValues(sourceRow, buffer);
                            targetCursor.InsertRow(buffer);

                            ProgressBar.Step();
                        }
                    }

                    CommonUtils.ReleaseComObject(buffer);
                }
            }
        }

        /// <summary>
        /// By default a row belongs to the selection exactly when its OID was found in the group's
        /// name list. Overrides may also use the group name and ID.
        /// </summary>
        protected virtual bool IsMemberOfSelection(string groupName, string id, IFOGObjectName objectName)
        {
            return objectName != null;
        }

        /// <summary>
        /// Hook that runs last inside the edit session, after catchments. The base version copies
        /// nothing.
        /// </summary>
        protected virtual void CopyNetworkDependentParameters(IFOGObjectNameSelection objNameSelection)
        {
            // Implement in sub classes
        }
    }
}

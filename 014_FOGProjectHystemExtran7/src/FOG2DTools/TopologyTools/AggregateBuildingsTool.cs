/*
 * Merges building polygons that lie within a user-chosen distance of each other, then replaces the
 * source buildings with the merged shapes. The public entry shows a dialog and runs all work
 * inside one edit operation, which is aborted and rethrown on any exception; on success it
 * refreshes the map. The private overload buffers out and back in by half the distance, explodes
 * the result, simplifies it, snaps it to the original vertices and simplifies again. It then
 * clears the old rows, copies the new ones in and renames them. Intermediate buffer classes are
 * tracked by name and deleted from the scratch workspace at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.FOG2DTools.TopologyTools
{
    public class AggregateBuildingsTool
    {
        private readonly FogGeoprocessor m_fogGeoprocessor;
        private readonly IFogStructure m_structure;
        /// <summary>
        /// Receives every buffer output; those classes are later reopened here by name and deleted.
        /// </summary>
        private readonly IWorkspace m_scratchWorkspace;

        public AggregateBuildingsTool(IFogStructure structure)
        {
            m_fogGeoprocessor = new FogGeoprocessor();
            m_structure = structure;
            m_scratchWorkspace = GdbUtils.DefaultScratchWorkspace;
        }

        public void AggregateBuildings()
        {
            double tolerance;
            // Selection-only mode is offered only when the Buildings layer has a selection,
            // because the checkbox stays disabled otherwise.
            bool selectedFeaturesOnly = m_structure["Buildings"].SelectedFeatureCount > 0;

            using (RemoveBreaklinesCloseToBuildingsForm form =
                new RemoveBreaklinesCloseToBuildingsForm(FogHelpCodes.AggregateBuildings, true))
            {
                form.Text = Resources.AGGREGATE_BUILDINGS_COMMAND;
                form.DistanceLabel = Resources.AGGREGATION_DISTANCE;
                form.SelectedFeaturesOnly = selectedFeaturesOnly;
                form.SelectedFeaturesCheckboxEnabled = selectedFeaturesOnly;
                form.ShowDialog();
                // Cancelling returns before any edit session starts, so nothing is changed.
                if (form.DialogResult != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                tolerance = form.Distance;
                selectedFeaturesOnly = form.SelectedFeaturesOnly;
            }

            FogWorkspaceEditingOperation editOperation = FogWorkspaceEditingOperation.Create(m_structure.Workspace);
            editOperation.StartEditing();
            try
            {
                using (IFogProgressBar progressBar = new ArcMapProgressDialogProgressBar(m_structure.Application.hWnd))
                {
                    AggregateBuildings(tolerance, selectedFeaturesOnly, progressBar);
                }
            } catch (Exception)
            {
                // Rolls back every edit made so far, including the clearing of the original
                // buildings, before the exception propagates.
                editOperation.AbortEditing();
                throw;
            }

            // Reached only when the whole pipeline succeeded; the resource string names the
            // committed operation.
            editOperation.StopEditing(Resources.AGGREGATE_BUILDINGS_COMMAND);

            IMxDocument document = (IMxDocument)m_structure.Application.Document;
            document.UpdateContents();
            document.ActiveView.Refresh();
        }

        private void AggregateBuildings(double tolerance, bool selectedFeaturesOnly, IFogProgressBar progressBar)
        {
            // Rejects zero and negative distances, which the dialog value is not checked against
            // before this call.
            if (tolerance <= 0)
            {
                throw new ArgumentException("tolerance must be a positive value");
            }

            // Eight weights for the eight sub-steps that follow, in order: buffering counts five
            // times as much as each of the other seven.
            progressBar.PrepareWeightedTaskSharing(5, 1, 1, 1, 1, 1, 1, 1);
            progressBar.Message = Resources.AGGREGATE_BUILDINGS_COMMAND;

            IFogElement buildingElement = m_structure["Buildings"];
            string oidFieldName = buildingElement.Fields.IDField.ESRIName;

            var featureClassesToDelete = new HashSet<string>();
            // A null filter makes every later step work on all buildings.
            IQueryFilter filter = null;
            if (selectedFeaturesOnly)
            {
                filter = GetSelectedFeaturesQueryFilter(buildingElement);
            }

            IFeatureClass bufferedFeatureClass;
            using (IFogProgressBar subProgress = progressBar.CreateShareCoverer())
            {
                // Example: tolerance 2 buffers by +1, then by -1, so gaps up to 2 units wide
                // between footprints can close while the outer outlines return near their original
                // place.
                bufferedFeatureClass = BufferFeatureClass(buildingElement.ESRIFeatureClass, filter, new[] { 0.5 * tolerance, -0.5 * tolerance }, buildingElement.ESRIFeatureClass.GetFeatureClassName(), featureClassesToDelete, subProgress);
            }

            string explodedFeatureClassName = buildingElement.ESRIFeatureClass.GetFeatureClassName()+"_expl";
            IFeatureClass explodedFeatureClass;
            using (IFogProgressBar subProgress = progressBar.CreateShareCoverer())
            {
                explodedFeatureClass = TopologicalUtils.ExplodeFeatureClass(bufferedFeatureClass, oidFieldName, explodedFeatureClassName, subProgress);
            }

            var simplifyTool = new SimplifyTool(m_structure);
            using (IFogProgressBar subProgress = progressBar.CreateShareCoverer())
            {
                simplifyTool.SimplifyFeatureClass(explodedFeatureClass, tolerance, false, subProgress);
            }

            var snapTool = new SnapTool(m_structure);
            using (IFogProgressBar subProgress = progressBar.CreateShareCoverer())
            {
                // Snaps to the buildings class while it still holds the original shapes; this must
                // stay before the table is cleared below.
                snapTool.SnapVerticesOfFeatureClassToVerticesOfFeatureClass(explodedFeatureClass, buildingElement.ESRIFeatureClass, 0.5 * tolerance, subProgress);
            }
            using (IFogProgressBar subProgress = progressBar.CreateShareCoverer())
            {
                // A second simplify pass cleans up geometry after the snap has moved vertices.
                simplifyTool.SimplifyFeatureClass(explodedFeatureClass, tolerance, false, subProgress);
            }

            // Deletes only the rows matching the selection filter, or every row when the filter is
            // null.
            buildingElement.ESRITable.ClearTable(filter);

            IEnumerable<int> updatedFeaturesOids = null; 
            using (IFogProgressBar subProgress = progressBar.CreateShareCoverer())
            {
                // The returned OIDs identify the rows just copied in, which selection-only mode
                // uses to limit renaming to them.
                updatedFeaturesOids = GdbUtils.AddTableContent((ITable)explodedFeatureClass, (ITable)buildingElement.ESRIFeatureClass, subProgress);
            }

            IQueryFilter updatedFeaturesQueryFilter = null;
            if (selectedFeaturesOnly)
            {
                // An empty OID list becomes a query that matches nothing, so no row is renamed. In
                // whole-layer mode the filter stays null and every building is renamed.
                string definitionQuery = updatedFeaturesOids.Any()
                    ? FogQueryConstructor.OidInList(buildingElement, updatedFeaturesOids)
                    : FogQueryConstructor.False(buildingElement);
                updatedFeaturesQueryFilter = GdbUtils.CreateQueryFilter(string.Empty, definitionQuery);
            }

            using (IFogProgressBar subProgress = progressBar.CreateShareCoverer())
            {
                SetEssentialParameters(buildingElement, updatedFeaturesQueryFilter, subProgress);
            }

            using (IFogProgressBar subProgress = progressBar.CreateShareCoverer())
            {
                DeleteFeatureClassesInScratchWorkspace(featureClassesToDelete, subProgress);
            }
            // The exploded class lies in a scratch workspace of its own.
            GdbUtils.DeleteFeatureClass(explodedFeatureClass);
        }

        /// <summary>
        /// Chains the buffers so each output feeds the next pass. The filter applies only to the
        /// first pass, since later inputs already hold just the filtered features. An empty
        /// distance array returns the input unchanged.
        /// </summary>
        private IFeatureClass BufferFeatureClass(IFeatureClass inputFeatureClass, IQueryFilter filter, double[] bufferDistances, string baseName, HashSet<string> featureClassesToDelete, IFogProgressBar progressBar)
        {
            IFeatureClass result = inputFeatureClass;
            if (bufferDistances.Length < 1)
            {
                return inputFeatureClass;
            }

            progressBar.PrepareSimpleTaskSharing(bufferDistances.Length);
            for (int i = 0; i < bufferDistances.Length; i++)
            {
                IQueryFilter currentFilter = i == 0 ? filter : null;
                double bufferDistance = bufferDistances[i];
                // Names follow the pattern base_buf0, base_buf1 and so on, and each name is
                // recorded for deletion before its class is created.
                string currentBaseName = $"{baseName}_buf{i}";
                featureClassesToDelete.Add(currentBaseName);
                using (IFogProgressBar subProgress = progressBar.CreateShareCoverer())
                {
                    result = m_fogGeoprocessor.BufferFeatureClass(inputFeatureClass, currentFilter, bufferDistance, true, m_scratchWorkspace, currentBaseName, subProgress);
                }

                inputFeatureClass = result;
            }

            return result;
        }

        /// <summary>
        /// Opens each recorded name in the scratch workspace and deletes that class, with one
        /// progress step per class.
        /// </summary>
        private void DeleteFeatureClassesInScratchWorkspace(HashSet<string> featureClassesToDelete, IFogProgressBar progressBar)
        {
            progressBar.Initialize(Resources.AGGREGATE_BUILDINGS_COMMAND, featureClassesToDelete.Count);
            foreach (string featureClassName in featureClassesToDelete)
            {
                GdbUtils.DeleteFeatureClass(GdbUtils.OpenFeatureClassFromWorkspace(m_scratchWorkspace, featureClassName));
                progressBar.Step();
            }
        }

        /// <summary>
        /// Gives each row that matches the filter a fresh unique Name and sets SegmentClass to 1.
        /// One id is requested per counted row, and the index assumes the cursor yields exactly
        /// that many rows. Progress is sized to the full feature count, so it may not reach the end
        /// when a filter is set.
        /// </summary>
        private void SetEssentialParameters(IFogElement buildingElement, IQueryFilter filter, IFogProgressBar progressBar)
        {
            progressBar.Initialize(Resources.AGGREGATE_BUILDINGS_COMMAND, buildingElement.FeatureCount);

            IList<string> newIds = buildingElement.GetNewUniqueIds(buildingElement.ESRIFeatureClass.FeatureCount(filter));
            int i = 0;

            using (FOGCursor updateCursor = FOGCursor.MakeUpdateCursor(buildingElement.ESRIFeatureClass, filter))
            {
                foreach (IRow row in updateCursor.Rows)
                {
                    buildingElement.SetRowValue(row, "Name", newIds[i++]);
                    buildingElement.SetRowValue(row, "SegmentClass", 1);
                    // Writes the changed row back through the update cursor. Without this, the
                    // values set above are not stored.
                    updateCursor.UpdateCurrent();
                    progressBar.Step();
                }
            }
        }

        /// <summary>
        /// Collects the OIDs of the layer's selected features and turns them into an OID-in-list
        /// filter. An empty selection yields a query that matches nothing.
        /// </summary>
        private IQueryFilter GetSelectedFeaturesQueryFilter(IFogElement element)
        {
            var selectedFeatureOids = new HashSet<int>();
            using (FOGCursor selectCursor = FOGCursor.MakeSearchCursor(element.ESRIFeatureLayer, null, true, CursorOptions.Selected))
            {
                foreach (IRow row in selectCursor.Rows)
                {
                    selectedFeatureOids.Add(row.OID);
                }
            }

            string definitionQuery = selectedFeatureOids.Any()
                ? FogQueryConstructor.OidInList(element, selectedFeatureOids)
                : FogQueryConstructor.False(element);
            return GdbUtils.CreateQueryFilter(string.Empty, definitionQuery);
        }
    }
}

/*
 * Extends the shared selection completer with He7 steps that widen a map selection from pipes and
 * manholes to the objects assigned to them. CreateTaskList turns the boolean options into an
 * ordered list of task objects, while the two public Complete methods build a smaller list
 * directly and hand it to CompleteSelectionForTasks. Most tasks read the current selection of one
 * layer, build an ID-list where clause and select the matching rows in another layer, then redraw
 * that layer's selection. Several tasks read selections that tasks added before them may have
 * widened, so the order in which tasks are added matters.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.Network.Selection;

namespace FOG.Project.HystemExtran7.Network
{
    /// <summary>
    /// Adds two He7-specific options on top of the inherited flags;
    /// He7SelectionCompletingConfigurator sets them from checked GUI items.
    /// </summary>
    public sealed class He7SelectionCompleter : FogSelectionCompleter
    {
        /// <summary>
        /// When true, CreateTaskList appends five tasks that reach areas, external areas,
        /// stormwater treatments and catchments from the selected pipes and manholes.
        /// </summary>
        public bool AddAreasAssignedToPipes { get; set; }

        /// <summary>
        /// When true, a final task selects the rain gauges named by the RaingaugeId of selected
        /// site-layer features.
        /// </summary>
        public bool AddRaingaugesAssignedFromAreas { get; set; }

        /// <summary>
        /// The inherited flags are checked first, so the tasks for pipes, manholes, connection
        /// points and structures come before the tasks that read those layers' selections.
        /// </summary>
        protected override IList<FogSelectionCompleterTask> CreateTaskList ()
        {
            var allTasks = new List<FogSelectionCompleterTask> ();

            if (AddPipesBetweenManholes)
            {
                allTasks.Add (new SelectPipesBetweenManholesTask ());
            }

            if (AddManholesConnectedToSelectedPipes)
            {
                allTasks.Add (new SelectManholesConnectedToSelectedPipesTask ());
            }

            if (AddConnectionPointsRelatedToSelection)
            {
                allTasks.Add (new SelectConnectionPointsRelatedToPipesTask ());
            }

            if (AddPipeStructures)
            {
                allTasks.Add (new HeSelectStructuredElementsConnectedToPipesTask ());
            }

            if (AddManholesStructures)
            {
                allTasks.Add (new SelectStructuredElementsConnectedToManholesTask ());
            }

            // Within this block, treatments are selected from pipes before areas and catchments
            // are selected from treatments, so areas that reach a pipe through a treatment
            // selected by this run are also listed for selection.
            if (AddAreasAssignedToPipes)
            {
                allTasks.Add (new He7SelectAreasAssignedToPipesTask ());
                allTasks.Add (new He7SelectExternalAreasAssignedToManholesTask ());
                allTasks.Add (new He7StormwaterTreatmentAssignedToPipesCompleterTask ());
                allTasks.Add (new He7SelectAreasAssignedToStormwaterTreatmentTask ());
                allTasks.Add (new He7SelectCatchmentsAssignedToStormwaterTreatmentTask());
            }

            // Appended last so it reads site-layer selections that the area tasks above may
            // already have widened.
            if (AddRaingaugesAssignedFromAreas)
            {
                allTasks.Add (new He7SelectRaingaugesAssignedToAreasTask ());
            }

            return allTasks;
        }

        /// <summary>
        /// A null sourceElementNames means no filter: every assignable layer is considered and the
        /// treatment task is always added. With a set, the area task only processes assignable
        /// layers whose InternalName is in it, and the treatment task is added only when the set
        /// holds "StormwaterTreatment".
        /// </summary>
        public void CompleteSelectionObjectsAssignedToPipes(HashSet<string> sourceElementNames = null)
        {
            var tasks = new List<FogSelectionCompleterTask> ();

            tasks.Add(new He7SelectAreasAssignedToPipesTask(sourceElementNames));
            if (sourceElementNames == null || sourceElementNames.Contains("StormwaterTreatment"))
                tasks.Add(new He7StormwaterTreatmentAssignedToPipesCompleterTask());

            CompleteSelectionForTasks(tasks);
        }

        /// <summary>
        /// Same convention as above: null adds both tasks; otherwise "ExternalAreas" and "Inlets"
        /// in the set decide each one, and an empty set passes an empty task list.
        /// </summary>
        public void CompleteSelectionObjectsAssignedToManholes(HashSet<string> sourceElementNames = null)
        {
            var tasks = new List<FogSelectionCompleterTask>();

            if (sourceElementNames == null || sourceElementNames.Contains("ExternalAreas"))
                tasks.Add(new He7SelectExternalAreasAssignedToManholesTask());
            if (sourceElementNames == null || sourceElementNames.Contains("Inlets"))
                tasks.Add(new He7SelectInletsAssignedToManholesTask());

            CompleteSelectionForTasks(tasks);
        }

        /// <summary>
        /// Changes only which face IDs of selected pipes GetSelectedPipesWithStructures returns.
        /// </summary>
        private class HeSelectStructuredElementsConnectedToPipesTask : SelectStructuredElementsConnectedToPipesTask
        {
            protected override HashSet<string> GetSelectedPipesWithStructures ()
            {
                // qElement is the pipe layer; the IfNull function name is taken from its workspace
                // so the clause uses that database's SQL dialect.
                var qElement = this.Structure[FogElementName.Pipe];

                var sqlFunctionName =
                    ((ISQLSyntax)qElement.Workspace).GetFunctionName (esriSQLFunctionName.esriSQLFunctionIfNull);

                var qFaceIdField = qElement.Fields.FaceIDField;

                var selectedPipesIds = new HashSet<string> ();

                // Keeps pipes that have a face ID whose IfNull value is above zero and whose
                // StructureType is not Weir; for example, a weir pipe with face ID 5 fails this
                // part.
                string where = $"{qFaceIdField.ESRIName} IS NOT NULL AND ({sqlFunctionName}({qFaceIdField.ESRIName})>0)" +
                               $" AND {qElement.Fields.FindESRIName ("StructureType")}<>{(short)HePipeStructureType.Weir}";
                var q31HWeirsControllerIds = GetQandHControllerIds ();

                // PipeIDs of Q and H controllers are joined with FogQueryConstructor.Or, so a weir
                // pipe whose PipeID is a controller ID can still match although the StructureType
                // test rejects it.
                if (q31HWeirsControllerIds.Any ())
                {
                    where = FogQueryConstructor.Or (where, FogQueryConstructor.IdFieldInList (qElement, "PipeID", q31HWeirsControllerIds));
                }

                // Only the OID and face ID fields are fetched, because the face ID is the only
                // value read from each row.
                var filter = GdbUtils.CreateQueryFilter
                    (FOGCursor.MakeFieldsList (new [] {qElement.Fields.OIDFieldName, qFaceIdField.ESRIName}), where);

                // The cursor walks only the selected pipes (CursorOptions.Selected) that match the
                // clause; the using block disposes it before the filter is released.
                using (var cursor = FOGCursor.MakeSearchCursor (
                                                                qElement.ESRIFeatureLayer, filter, true, CursorOptions.Selected))
                {
                    foreach (var feature in cursor.Features)
                    {
                        // Face IDs, not pipe IDs, are collected, and the HashSet drops repeats
                        // when several pipes share a face.
                        selectedPipesIds.Add ((string)GdbUtils.GetRowValue (feature, qFaceIdField.ESRIIndex));
                    }
                }

                // The query filter is a COM object, so it is released explicitly once the cursor
                // is done.
                CommonUtils.ReleaseComObject (filter);

                return selectedPipesIds;
            }

            /// <summary>
            /// Reads every ID from the Q and H controller tables with a null filter and merges them
            /// into one set; an ID that occurs in both tables is kept once.
            /// </summary>
            private HashSet<string> GetQandHControllerIds()
            {
                var qControls = this.Structure[FogElementName.QController];
                var qIds = GdbUtils.GetValuesFromTable<string>(qControls.ESRITable, null, qControls.Fields.IDField.ESRIIndex, true);
                var hControls = this.Structure[FogElementName.HController];
                var hIds = GdbUtils.GetValuesFromTable<string>(hControls.ESRITable, null, hControls.Fields.IDField.ESRIIndex, true);
                var allIds = new HashSet<string>();
                foreach (var qId in qIds)
                    allIds.Add(qId);
                foreach (var hId in hIds)
                    allIds.Add(hId);
                return allIds;
            }
        }

        /// <summary>
        /// Selects assignable area rows connected to the connection points whose IDs match selected
        /// pipes.
        /// </summary>
        private class He7SelectAreasAssignedToPipesTask : He7InletConnectedSelectionCompleterTask
        {
            /// <summary>
            /// Null when the parameterless constructor is used, which means every assignable layer
            /// is processed; otherwise only layers whose InternalName is in the set.
            /// </summary>
            private readonly HashSet<string> m_sourceElementNames;

            public He7SelectAreasAssignedToPipesTask ()
            { }

            public He7SelectAreasAssignedToPipesTask(HashSet<string> sourceElementNames)
            {
                m_sourceElementNames = sourceElementNames;
            }

            public override void CompleteSelection ()
            {
                // With no selected pipe that matches a usable connection point there is nothing to
                // select, so the task returns before it touches any layer.
                var selectedConnectionPointIds = this.GetSelectedConnectionPointIds ();

                if (selectedConnectionPointIds.Count == 0)
                {
                    return;
                }

                var assignableLayers = this.Structure.GetAssignableElements();

                foreach (var element in assignableLayers)
                {
                    // Layers without a valid feature layer or without rows are skipped.
                    if (IsNotSelectable (element))
                    {
                        continue;
                    }

                    if (m_sourceElementNames != null && !m_sourceElementNames.Contains(element.InternalName))
                        continue;

                    // The catchment model builds a runoff-source dataset for the layer, and the
                    // cast requires that dataset to implement IHe7AssignableDataset, or an
                    // InvalidCastException is thrown; the dataset then yields a filter for rows
                    // connected to the given connection points.
                    var filter = ((IHe7AssignableDataset)this.Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(element)).
                        CreateAllConnectedToConnectionPointsQuery(selectedConnectionPointIds, true);

                    // Site layers other than PointSource, and the catchment layer, are narrowed to
                    // rows with an empty StormwaterTreatmentID; rows that carry a treatment ID can
                    // still be selected by the treatment tasks that CreateTaskList adds after this
                    // one.
                    if (element.IsSiteLayer && element.InternalName != FogElementName.PointSource)
                    {
                        var refualesTreatments = FogQueryConstructor.FieldIsNullOrEmpty(element.Fields.GetQualifiedESRIName(FogFieldName.StormwaterTreatmentID));
                        filter.WhereClause = FogQueryConstructor.And(filter.WhereClause, refualesTreatments);
                    }
                    else if (element.InternalName == FogElementName.Catchment)
                    {
                        var catchmentsToStormwater = element.FieldIsNullOrEmpty(FogFieldName.StormwaterTreatmentID);
                        filter.WhereClause = FogQueryConstructor.And(filter.WhereClause, catchmentsToStormwater);
                    }

                    this.SelectByQueryAndRefresh (element, filter);
                    // Redrawing with the esriViewGeoSelection phase refreshes only the layer's
                    // selection display.
                    element.Refresh (esriViewDrawPhase.esriViewGeoSelection);
                }
            }

            /// <summary>
            /// Returns true for a missing or invalid feature layer or an empty table, so
            /// CompleteSelection builds no query for such a layer.
            /// </summary>
            private bool IsNotSelectable (IFogElement siteElement)
            {
                var layer = siteElement.ESRIFeatureLayer;

                if (layer == null ||!layer.Valid)
                {
                    return true;
                }

                if (siteElement.RowCount == 0)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Selects stormwater treatments whose InletID matches a connection point ID found for the
        /// selected pipes.
        /// </summary>
        private sealed class He7StormwaterTreatmentAssignedToPipesCompleterTask : He7InletConnectedSelectionCompleterTask
        {
            public override void CompleteSelection ()
            {
                var stormwater = this.Structure[FogElementName.StormwaterTreatment];

                // Projects without a treatment layer skip this task.
                if (stormwater.ESRIFeatureLayer == null)
                {
                    return;
                }

                var selectedConnectionPointIds = this.GetSelectedConnectionPointIds ();

                if (selectedConnectionPointIds.Count == 0)
                {
                    return;
                }

                // For example, connection points {P1, P2} select the treatments whose InletID is
                // P1 or P2.
                var filter = GdbUtils.CreateQueryFilter (
                                                         string.Empty, FogQueryConstructor.IdFieldInList (stormwater, "InletID", selectedConnectionPointIds));

                this.SelectByQueryAndRefresh (stormwater, filter);
                stormwater.Refresh (esriViewDrawPhase.esriViewGeoSelection);
            }
        }

        /// <summary>
        /// Shared base for tasks that start from the selected pipes and turn them into connection
        /// point IDs.
        /// </summary>
        private abstract class He7InletConnectedSelectionCompleterTask : FogSelectionCompleterTask
        {
            /// <summary>
            /// Builds the filter for usable connection points (ID not null with an IfNull value
            /// above zero, type not null), requesting only the ID and type fields, and releases
            /// that COM filter after the overload has read through its cursor.
            /// </summary>
            protected HashSet<string> GetSelectedConnectionPointIds ()
            {
                var pipeElement = this.Structure[FogElementName.Pipe];
                var conPointElement = this.Structure[FogElementName.ConnectionPoint];

                // The function name is taken from the pipe layer's workspace but used in a clause
                // that runs on the connection-point table.
                var sqlFunctionName =
                    ((ISQLSyntax)pipeElement.Workspace).GetFunctionName (esriSQLFunctionName.esriSQLFunctionIfNull);

                var idField = conPointElement.Fields.IDField;
                var typeField = conPointElement.Fields [FogFieldName.Type];

                var fields = new [] {idField.InternalName, typeField.InternalName};

                string validConnectionPointWhere =
                    $"({idField.ESRIName} IS NOT NULL) AND ({sqlFunctionName}({idField.ESRIName})>0) AND ({typeField.ESRIName} IS NOT NULL)";

                var validConnectionPointQuery = GdbUtils.CreateQueryFilter (
                                                                            conPointElement.MakeFieldsList (true, false, fields), validConnectionPointWhere);

                var selectedConnectionPointIds = GetSelectedConnectionPointIds (
                                                                                conPointElement, validConnectionPointQuery);

                CommonUtils.ReleaseComObject (validConnectionPointQuery);

                return selectedConnectionPointIds;
            }

            /// <summary>
            /// Scans every valid connection point row in the table, not just a selection, and keeps
            /// those whose ID equals a selected pipe ID; for example, selected pipes {P1, P2} and
            /// connection points {P2, P3} give {P2}.
            /// </summary>
            private HashSet<string> GetSelectedConnectionPointIds (IFogElement conPointElement,
                                                                   IQueryFilter validConnectionPointQuery)
            {
                var selectedPipeIds = this.GetAllSelectedPipeIds ();

                var selectedConnectionPointIds = new HashSet<string> ();

                using (var fieldCursor = FOGCursor.MakeSearchCursor (
                                                                     conPointElement.ESRITable, validConnectionPointQuery, true))
                {
                    foreach (var row in fieldCursor.Rows)
                    {
                        string conPointId = conPointElement.GetRowValue<string> (row, conPointElement.Fields.IDFieldName);

                        // Connection point IDs are compared with pipe IDs directly, so a
                        // connection point is tied to a pipe by sharing its ID.
                        if (selectedPipeIds.Contains (conPointId) && !selectedConnectionPointIds.Contains (conPointId))
                        {
                            selectedConnectionPointIds.Add (conPointId);
                        }
                    }
                }

                return selectedConnectionPointIds;
            }

            private HashSet<string> GetAllSelectedPipeIds ()
            {
                var pipeElement = this.Structure[FogElementName.Pipe];

                return this.GetAllSelectedIds (pipeElement);
            }
        }

        /// <summary>
        /// Selects external areas whose ManholeId is among the selected manholes, and returns early
        /// if the layer is missing or no manhole is selected.
        /// </summary>
        private class He7SelectExternalAreasAssignedToManholesTask : FogSelectionCompleterTask
        {
            public override void CompleteSelection ()
            {
                var externalAreas = this.Structure[FogElementName.ExternalAreas];

                if (externalAreas.ESRIFeatureLayer == null)
                {
                    return;
                }

                var manholeElement = this.Structure[FogElementName.Manhole];

                var selectedElementManholeIds = this.GetAllSelectedIds (manholeElement);

                if (selectedElementManholeIds.Count < 1)
                    return;

                var filter = GdbUtils.CreateQueryFilter (
                                                         string.Empty,
                                                         FogQueryConstructor.IdFieldInList (externalAreas, ExtranFieldName.ManholeId, selectedElementManholeIds));

                this.SelectByQueryAndRefresh (externalAreas, filter);
                externalAreas.Refresh (esriViewDrawPhase.esriViewGeoSelection);
            }
        }

        /// <summary>
        /// Inlets are matched through the ExtranFieldName.ManholeConnection field; for example,
        /// selected manholes {M1} select the inlets whose ManholeConnection is M1.
        /// </summary>
        private class He7SelectInletsAssignedToManholesTask : FogSelectionCompleterTask
        {
            public override void CompleteSelection()
            {
                var inlets = this.Structure[FogElementName.Inlets];

                if (inlets.ESRIFeatureLayer == null)
                {
                    return;
                }

                var manholeElement = this.Structure[FogElementName.Manhole];

                var selectedElementManholeIds = this.GetAllSelectedIds(manholeElement);

                if (selectedElementManholeIds.Count < 1)
                    return;

                var filter = GdbUtils.CreateQueryFilter(
                                                         string.Empty,
                                                         FogQueryConstructor.IdFieldInList(inlets, ExtranFieldName.ManholeConnection, selectedElementManholeIds));

                this.SelectByQueryAndRefresh(inlets, filter);
                inlets.Refresh(esriViewDrawPhase.esriViewGeoSelection);
            }
        }

        /// <summary>
        /// Works in the opposite direction to the pipe-based area task: from the selected
        /// treatments it selects site-layer rows, except PointSource, whose StormwaterTreatmentID
        /// is in that selection.
        /// </summary>
        private class He7SelectAreasAssignedToStormwaterTreatmentTask : FogSelectionCompleterTask
        {
            public override void CompleteSelection()
            {
                var stormwater = this.Structure[FogElementName.StormwaterTreatment];

                if (stormwater.ESRIFeatureLayer == null)
                    return;

                var selectedStormwaterIds = this.GetAllSelectedIds(stormwater);

                if (selectedStormwaterIds.Count < 1)
                    return;

                var assignableLayers = this.Structure.GetAssignableElements();

                // This is the same layer set that the pipe-based task limits to an empty
                // StormwaterTreatmentID, so the two tasks together reach rows with and without a
                // treatment.
                foreach (var element in assignableLayers.Where(element => element.IsSiteLayer && element.InternalName != FogElementName.PointSource))
                {
                    if (element.ESRIFeatureLayer != null)
                    {
                        var filter = GdbUtils.CreateQueryFilter(
                            string.Empty,
                            FogQueryConstructor.IdFieldInList(element, FogFieldName.StormwaterTreatmentID, selectedStormwaterIds));

                        this.SelectByQueryAndRefresh(element, filter);
                        element.Refresh(esriViewDrawPhase.esriViewGeoSelection);
                    }
                }
            }
        }

        /// <summary>
        /// Selects catchments whose StormwaterTreatmentID matches a selected treatment; it returns
        /// if the treatment or catchment layer is missing or no treatment is selected.
        /// </summary>
        private class He7SelectCatchmentsAssignedToStormwaterTreatmentTask : FogSelectionCompleterTask
        {
            public override void CompleteSelection()
            {
                var stormwater = this.Structure[FogElementName.StormwaterTreatment];

                if (stormwater.ESRIFeatureLayer == null)
                {
                    return;
                }

                var selectedStormwaterIds = this.GetAllSelectedIds(stormwater);

                if (selectedStormwaterIds.Count < 1)
                    return;

                var catchment = this.Structure[FogElementName.Catchment];

                if (catchment.ESRIFeatureLayer == null)
                {
                    return;
                }

                var filter = GdbUtils.CreateQueryFilter(
                    string.Empty,
                    FogQueryConstructor.IdFieldInList(catchment, FogFieldName.StormwaterTreatmentID, selectedStormwaterIds));

                this.SelectByQueryAndRefresh(catchment, filter);
                catchment.Refresh(esriViewDrawPhase.esriViewGeoSelection);
            }
        }

        /// <summary>
        /// Gathers rain gauge IDs from the selected rows of site layers and then selects the rain
        /// gauges with those names.
        /// </summary>
        private class He7SelectRaingaugesAssignedToAreasTask : FogSelectionCompleterTask
        {
            public override void CompleteSelection()
            {
                var uniqueRaingaugeIds = new HashSet<string>();

                var assignableLayers = this.Structure.GetAssignableElements();

                // Reads the selected features of each site layer.
                foreach (var element in assignableLayers.Where(element => element.IsSiteLayer && element.InternalName != FogElementName.PointSource))
                {
                    if (element.ESRIFeatureLayer != null)
                    {
                        // Rows with a null or empty RaingaugeId are filtered out and only that
                        // field is fetched, so every collected value is a non-empty ID.
                        string rainGaugeNotNull = element.FieldIsNotNullOrEmptyString(FogFieldName.RaingaugeId);
                        var fields = element.MakeFieldsList(true, false, new[] { FogFieldName.RaingaugeId });
                        var filter = GdbUtils.CreateQueryFilter(fields, rainGaugeNotNull);

                        using (var cursor = FOGCursor.MakeSearchCursor(element.ESRIFeatureLayer, filter, true, CursorOptions.Selected))
                        {
                            foreach (var feature in cursor.Features)
                            {
                                var raingaugeId = element.GetRowValue<string>(feature, FogFieldName.RaingaugeId);
                                // The HashSet removes repeats; for example, ten selected areas
                                // that all use gauge R1 give one entry.
                                uniqueRaingaugeIds.Add(raingaugeId);
                            }
                        }
                    }
                }

                // If no IDs were collected, the rain gauge layer is not queried and its selection
                // stays as it was.
                if (!uniqueRaingaugeIds.Any())
                    return;

                var raingauge = this.Structure[FogElementName.Raingauge];
                // Rain gauges are matched on their Name field, so a RaingaugeId on an area must
                // equal a gauge's name for that gauge to be selected.
                var where = FogQueryConstructor.IdFieldInList(raingauge, "Name", uniqueRaingaugeIds);
                var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, where);

                this.SelectByQueryAndRefresh(raingauge, queryFilter);
                raingauge.Refresh(esriViewDrawPhase.esriViewGeoSelection);
            }
        }
    }
}

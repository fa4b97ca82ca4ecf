/*
 * Recalculates runoff areas per connection point and writes the results back inside a single
 * workspace edit operation. Calculate first calls Initialize to resolve the catchment element and
 * engine, then opens editing and sets the shared IndexQueryPool's common domain to the extent
 * computed by He7DomainExtentCalculator. CalculateValues then runs three passes in order: it nulls
 * connection point references on runoff sources, sums areas per connection point while collecting
 * model inflows, and writes those inflows onto pipes. Only when the whole connection point element
 * is selected does it run DisconnectedCatchmentsNoRunoffPropagator afterwards, reusing the same
 * index pool. Any exception aborts the edit, and the index cache is cleared on every exit path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.ExportImport;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.SpecificObjects.Raingauge;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.Catchment.Calculation;
using FOG.Project.Structure.Core;

// ReSharper disable once CheckNamespace
namespace FOG.Project.HystemExtran7.Catchment.Calculation
{
    /// <summary>
    /// Callers set Structure and ConnectionPointElementSelector; ProgressBar is optional.
    /// CatchmentElement and CatchmentEngine are filled by Initialize inside Calculate.
    /// </summary>
    internal class He7AreaCalculatorImpl
    {
        /// <summary>
        /// Decides which connection points are processed and whether the pass covers the whole
        /// element. That choice changes both the clearing step and whether no-runoff propagation
        /// runs.
        /// </summary>
        public FogElementSelector ConnectionPointElementSelector { get; set; }

        private IFogElement ConnectionPointElement
        {
            get { return ConnectionPointElementSelector.Element; }
        }

        private IFogElement CatchmentElement { get; set; }

        private He7CatchmentEngine CatchmentEngine { get; set; }

        public IFogStructure Structure { get; set; }

        public IFogProgressBar ProgressBar { get; set; }

        /// <summary>
        /// The calculator and the propagator share one IndexQueryPool, so spatial index queries
        /// built during the area pass can be reused later. The cache is cleared in the finally
        /// block after both passes.
        /// </summary>
        public IFogSimpleMessages Calculate()
        {
            var messages = new FogSimpleMessages();
            Initialize();

            var runoffSourceCalculator = new He7RunoffSourceCalculator
                                             {
                                                 Structure = Structure,
                                                 CatchmentElement = CatchmentElement,
                                                 IndexQueryPool = new IndexQueryPoolForElements()
                                             };

            // The edit operation is bound to the connection point workspace. Every cursor update
            // below runs within it until StopEditing or AbortEditing.
            FogWorkspaceEditingOperation workspaceOperation =
                FogWorkspaceEditingOperation.Create(ConnectionPointElement.Workspace);

            try
            {
                workspaceOperation.StartEditing();
                // Set before any calculation so every index query from the pool uses the same
                // domain extent.
                runoffSourceCalculator.IndexQueryPool.CommonDomain = EvaluateCalculationDomainExtentForConnectionPoints();

                // Fetched once and used twice: to build the per-connection-point index and to
                // exclude referenced catchments during propagation.
                IFogConnectionTableRowCollection conTableRows = GetAllConnectionRows();

                // Weights 100:1 are consumed in order by the two CreateShareCoverer calls that
                // follow. The area calculation therefore fills about 100/101 of the bar, and the
                // propagation step the remaining 1/101.
                ProgressBar.PrepareWeightedTaskSharing(100, 1);
                using (IFogProgressBar calcProgressBar = ProgressBar.CreateShareCoverer())
                {
                    runoffSourceCalculator.ProgressBar = calcProgressBar;
                    int featureCount = ConnectionPointElementSelector.FeatureCount;
                    // The index is sized with the selector's feature count and disposed as soon as
                    // the area calculation ends.
                    using (IConnectionTableIndexForConnectionPoint connectionTableIndex =
                        conTableRows.ConstructIndexForConnectionPoint(featureCount))
                    {
                        CalculateValues(runoffSourceCalculator, connectionTableIndex, calcProgressBar);
                    }
                }

                using (IFogProgressBar noRunoffPropProgressBar = ProgressBar.CreateShareCoverer())
                {
                    // With a partial selection the share coverer is still created and disposed,
                    // but no propagation runs.
                    if (ConnectionPointElementSelector.SelectsEntireElement)
                    {
                        // NOTE: Minimale updates sind effektiver als alle Flächen auf 100% zu setzen
                        PropagateNoRunoffInDetatchedCatchments(runoffSourceCalculator, conTableRows,
                                                               noRunoffPropProgressBar);
                    }
                }

                // Commits all edits from both passes as one named operation.
                workspaceOperation.StopEditing(HystemExtran7.Properties.Resources.AREA_CALCULATION_OPERATION);
            }
            catch (Exception)
            {
                // Undoes partial edits from either pass, then rethrows the original exception
                // unchanged.
                workspaceOperation.AbortEditing();
                throw;
            }
            finally
            {
                // Runs on success and on failure, so cached index queries never outlive a single
                // Calculate call.
                runoffSourceCalculator.IndexQueryPool.ClearIndexQueryCache();
            }
            return messages;
        }

        /// <summary>
        /// Must run before anything that reads CatchmentElement or CatchmentEngine. The cast throws
        /// if Structure.Catchment is not a He7CatchmentEngine.
        /// </summary>
        private void Initialize()
        {
            if (ProgressBar == null)
            {
                ProgressBar = new DummyProgressBar();
            }
            if (Structure == null)
            {
                throw new InvalidOperationException("Structure is null");
            }
            if (ConnectionPointElementSelector == null)
            {
                throw new InvalidOperationException("ConnectionPointElementSelector is null");
            }

            CatchmentElement = Structure[StructureConstants.Catchments.ELEMENT_NAME];
            CatchmentEngine = (He7CatchmentEngine)Structure.Catchment;
        }

        /// <summary>
        /// Order matters. References are cleared before recalculation, and the pipe update needs
        /// the inflow dictionary returned by the middle pass. Weights 1:10:1 give the area pass
        /// about 10/12 of this bar.
        /// </summary>
        private void CalculateValues(He7RunoffSourceCalculator runoffSourceCalculator,
                                     IConnectionTableIndexForConnectionPoint connectionTableIndex,
                                     IFogProgressBar progressBar)
        {
            progressBar.PrepareWeightedTaskSharing(1, 10, 1);

            Dictionary<string, double> totalModelInflows;
            using (IFogProgressBar clearFlowsProgressBar = progressBar.CreateShareCoverer())
            {
                ClearConnectionPointReferencesForRunoffSources(clearFlowsProgressBar);
            }

            using (IFogProgressBar calcAreasProgressBar = progressBar.CreateShareCoverer())
            {
                totalModelInflows = CalculatedValuesAndUpdateConnectionPoints(runoffSourceCalculator,
                                                                              connectionTableIndex,
                                                                              calcAreasProgressBar);
            }

            using (IFogProgressBar updatePipeFlowsProgressBar = progressBar.CreateShareCoverer())
            {
                UpdateTotalModelInflowForPipes(totalModelInflows, updatePipeFlowsProgressBar);
            }
        }

        /// <summary>
        /// When the whole element is selected, the ID list stays null and the overload without IDs
        /// is used. Otherwise the selected IDs are materialized once with ToArray and reused for
        /// every layer.
        /// </summary>
        private void ClearConnectionPointReferencesForRunoffSources(IFogProgressBar progressBar)
        {
            IEnumerable<string> selectedConnectionPointIds = ConnectionPointElementSelector.SelectsEntireElement
                                                                 ? null
                                                                 : ConnectionPointElementSelector.GetSelectedIds().ToArray
                                                                       ();
            IFogRunoffDataset runoffDataset = Structure.RunoffDataset;
            // Each layer's share of the bar is weighted by its feature count. For example, layers
            // with 300 and 100 features get 75% and 25%.
            progressBar.PrepareWeightedTaskSharing(
                runoffDataset.Layers.Select(layer => layer.Element.FeatureCount).ToArray());

            progressBar.Message =
                Properties.Resources.CLEARING_CONNECTION_INFORMATION_FOR_RUNNOFF_SOURCES;
            foreach (IFogSiteLayer layer in runoffDataset.Layers)
            {
                using (IFogProgressBar layerProgressBar = progressBar.CreateShareCoverer())
                {
                    IFogElement element = layer.Element;
                    // A layer that is not a feature class is skipped, but its share coverer has
                    // already been created and is disposed by the using block.
                    if (element == null || !element.IsFeatureClass)
                        continue;

                    layerProgressBar.Initialize(null, element.FeatureCount);

                    var assignmentDataset =
                        (IHe7RunoffSourceAssignmentDataset)
                        ((IHe7CatchmentModel)Structure.Catchment.CatchmentModel).CreateRunoffSourceDataset(element);
                    if (ConnectionPointElementSelector.SelectsEntireElement)
                    {
                        assignmentDataset.NullifyConnectionPointReferences(layerProgressBar);
                    }
                    else
                    {
                        assignmentDataset.NullifyConnectionPointReferences(selectedConnectionPointIds,
                                                                                   layerProgressBar);
                    }
                }
            }
        }

        /// <summary>
        /// Returns model inflow per connection point ID. The dictionary indexer overwrites, so a
        /// duplicate ID keeps only the last point's value.
        /// </summary>
        private Dictionary<string, double> CalculatedValuesAndUpdateConnectionPoints(
            He7RunoffSourceCalculator runoffSourceCalculator,
            IConnectionTableIndexForConnectionPoint
                connectionTableIndex, IFogProgressBar progressBar)
        {
            int totalFeatureCount = ConnectionPointElementSelector.FeatureCount;
            progressBar.Initialize(Common.Properties.Resources.CALCULATE_AREAS_PROGRESS, totalFeatureCount);

            var totalModelInflows = new Dictionary<string, double>();
            using (FOGCursor updateConnectionPoints = ConnectionPointElementSelector.Update())
            {
                IFogField connectionPointIdField = ConnectionPointElement.Fields.IDField;
                // One summary object is reused and cleared at the top of each iteration, so totals
                // never leak between connection points.
                var calculatedRunoffSummary = new He7CalculatedRunoffSummary();
                foreach (IFeature connectionPoint in updateConnectionPoints.Features)
                {
                    calculatedRunoffSummary.Clear();

                    string connectionPointId =
                        ConnectionPointElement.GetRowValue<string>(connectionPoint,
                                                                   connectionPointIdField.InternalName);
                    // Points without an ID still advance the progress bar, but they get no field
                    // updates and no dictionary entry.
                    if (String.IsNullOrEmpty(connectionPointId))
                    {
                        progressBar.Step();
                        continue;
                    }

                    progressBar.Message = String.Format("{0}: '{1}'", ConnectionPointElement.LayerName,
                                                        connectionPointId);

                    var conTableRowsEnum =
                        (HeConnectionTableRowCollection)connectionTableIndex.FindItemsByConnectionPointID(
                            connectionPointId);
                    // Areas are computed only when connection rows exist. Otherwise the area
                    // fields are written with the values of the freshly cleared summary.
                    if (conTableRowsEnum != null && conTableRowsEnum.Count > 0)
                    {
                        // A null TYPE falls back to default(HeSewerType) through
                        // GetValueOrDefault.
                        HeSewerType? sewerType = ConnectionPointElement.GetNullableRowValue<HeSewerType>(connectionPoint,
                                                                                                         He7StructureConstants
                                                                                                             .ConnectionPoints
                                                                                                             .TYPE);
                        // add areas for connection points
                        He7CalculatedRunoffSummary areaRunoffSummary =
                            runoffSourceCalculator.CalculateAreas(conTableRowsEnum, sewerType.GetValueOrDefault());
                        calculatedRunoffSummary.Add(areaRunoffSummary);
                        progressBar.ValidateCanceled();
                    }

                    ConnectionPointElement.SetRowValue(connectionPoint, He7StructureConstants.ConnectionPoints.TOTAL_AREA,
                                                       calculatedRunoffSummary.TotalArea);
                    ConnectionPointElement.SetRowValue(connectionPoint, He7StructureConstants.ConnectionPoints.BUILDING_AREA,
                                                       calculatedRunoffSummary.BuildingArea);
                    ConnectionPointElement.SetRowValue(connectionPoint, He7StructureConstants.ConnectionPoints.ROAD_AREA,
                                                       calculatedRunoffSummary.RoadArea);
                    ConnectionPointElement.SetRowValue(connectionPoint, He7StructureConstants.ConnectionPoints.GREEN_AREA,
                                                       calculatedRunoffSummary.GreenArea);
                    ConnectionPointElement.SetRowValue(connectionPoint, He7StructureConstants.ConnectionPoints.WATER_AREA,
                                                       calculatedRunoffSummary.WaterArea);

                    // The area fields are stored before point sources are added. Point-source
                    // contributions therefore reach only the ModelInflow in the dictionary, not
                    // the stored area fields.
                    updateConnectionPoints.UpdateCurrent();

                    if (conTableRowsEnum != null && conTableRowsEnum.Count > 0)
                    {
                        HeSewerType? sewerType = ConnectionPointElement.GetNullableRowValue<HeSewerType>(connectionPoint,
                                                                                                         He7StructureConstants
                                                                                                             .ConnectionPoints
                                                                                                             .TYPE);
                        // collect sums for inflow calculation for connected pipes
                        He7CalculatedRunoffSummary pointRunoffSummary =
                            runoffSourceCalculator.CalculatePointSources(conTableRowsEnum, sewerType.GetValueOrDefault());
                        calculatedRunoffSummary.Add(pointRunoffSummary);
                    }

                    // Stored under the connection point ID, which UpdateTotalModelInflowForPipes
                    // later matches against pipe PIPE_ID values.
                    totalModelInflows[connectionPointId] = calculatedRunoffSummary.ModelInflow;
                    progressBar.Step();
                }
            }

            return totalModelInflows;
        }

        /// <summary>
        /// Writes each connection point's inflow to the pipe whose PIPE_ID equals that connection
        /// point's ID. The progress total is the dictionary size, not the number of matching pipes.
        /// </summary>
        private void UpdateTotalModelInflowForPipes(Dictionary<string, double> totalModelInflows,
                                                    IFogProgressBar progressBar)
        {
            IFogElement pipeElement = Structure[StructureConstants.Pipes.ELEMENT_NAME];

            var totalPipeCount = totalModelInflows.Count;

            progressBar.Initialize(Properties.Resources.WRITING_TOTAL_MODEL_INFLOW_PROGRESS, totalPipeCount);

            // The cursor fetches only PIPE_ID and TOTAL_MODEL_INFLOW and is filtered to PIPE_IDs
            // among the dictionary keys. That filter keeps the lookup below to known keys.
            IQueryFilter queryFilter =
                GdbUtils.CreateQueryFilter(
                    FOGCursor.MakeFieldsList(pipeElement, true, false, new[]
                                                              {
                                                                  StructureConstants.Pipes.PIPE_ID,
                                                                  He7StructureConstants.Pipes.TOTAL_MODEL_INFLOW
                                                              }),
                    FogQueryConstructor.IdFieldInList(pipeElement, StructureConstants.Pipes.PIPE_ID,
                                                      totalModelInflows.Keys));

            using (FOGCursor updatePipes = FOGCursor.MakeUpdateCursor(pipeElement.ESRIFeatureClass, queryFilter))
            {
                foreach (IFeature pipe in updatePipes.Features)
                {
                    string customId = pipeElement.GetRowValue<string>(pipe, StructureConstants.Pipes.PIPE_ID);
                    if (String.IsNullOrEmpty(customId))
                    {
                        progressBar.Step();
                        continue;
                    }
                    double totalInflow = totalModelInflows[customId];

                    pipeElement.SetRowValue(pipe, He7StructureConstants.Pipes.TOTAL_MODEL_INFLOW, totalInflow);
                    updatePipes.UpdateCurrent();

                    progressBar.Step();
                }
            }
        }

        /// <summary>
        /// Hands over the calculator's IndexQueryPool, so the propagator reuses indexes and the
        /// common domain set earlier. The cast requires the rows to be a
        /// HeConnectionTableRowCollection.
        /// </summary>
        private void PropagateNoRunoffInDetatchedCatchments(He7RunoffSourceCalculator runoffSourceCalculator,
                                                            IFogConnectionTableRowCollection conTableRows,
                                                            IFogProgressBar progressBar)
        {
            var runoffPropagator
                = new DisconnectedCatchmentsNoRunoffPropagator
                      {
                          Structure = Structure,
                          ProgressBar = progressBar,
                          IndexQueryPool = runoffSourceCalculator.IndexQueryPool
                      };
            runoffPropagator.PropagateNoRunoffForDisconnectedCatchments((HeConnectionTableRowCollection)conTableRows);
        }

        /// <summary>
        /// The extent becomes the common domain for all index queries in this run.
        /// </summary>
        private IEnvelope EvaluateCalculationDomainExtentForConnectionPoints()
        {
            var extentCalculator = new He7DomainExtentCalculator { Structure = Structure };
            return extentCalculator.EvaluateDomainExtent();
        }

        /// <summary>
        /// Passes null to GetConnectionTableRows and casts the result to the He-specific collection
        /// that the index and the propagator use.
        /// </summary>
        private HeConnectionTableRowCollection GetAllConnectionRows()
        {
            return (HeConnectionTableRowCollection)
                   CatchmentEngine.GetConnectionRowDataset().GetConnectionTableRows(null);
        }
    }
}

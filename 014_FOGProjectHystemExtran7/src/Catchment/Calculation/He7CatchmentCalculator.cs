/*
 * Adds up runoff for the catchments tied to one connection point, in either area mode or
 * point-source mode. Each public call first reads the shape of every catchment feature. It then
 * takes the catchment IDs from the connection rows, loads those catchments' current assignments,
 * and queries the matching catchment features that are not capture catchments. For each catchment
 * and each runoff layer, it builds an area or point calculator that shares one catchment
 * spatial-index query and the pool, and merges each returned summary. CatchmentElement and
 * IndexQueryPool must be set before either entry point is called.
 */
namespace FOG.Project.HystemExtran7.Catchment.Calculation {

    using FOG.Common;
    using FOG.Common.ArcGisSystem;
    using FOG.Common.ProgressBars;
    using FOG.Common.Utilities;
    using FOG.Interfaces;
    using FOG.Project.Catchment.Connection;
    using FOG.Project.HystemExtran7;
    using FOG.Project.HystemExtran7.Catchment.Assign;
    using FOG.Project.HystemExtran7.Catchment.Assign;
    using System.Collections.Generic;
    using System.Linq;
    using ESRI.ArcGIS.Geodatabase;
    using FOG.Project.HystemExtran7.SpecificObjects.Raingauge;

    internal sealed class He7CatchmentCalculator : He7SurfaceAreaCalculator
    {
        /// <summary>
        /// Catchment layer that supplies the IDs, the ID and role field names, the queried features
        /// and the spatial-index key.
        /// </summary>
        public IFogElement CatchmentElement { get; set; }
        /// <summary>
        /// Supplies spatial-index queries for the catchment layer and is handed on to every
        /// per-layer calculator for the source layers.
        /// </summary>
        public IndexQueryPoolForElements IndexQueryPool { get; set; }

        /// <summary>
        /// Area mode: only non-point runoff layers are processed, and point layers add nothing.
        /// </summary>
        public He7CalculatedRunoffSummary CalculateAreas(HeConnectionTableRowCollection connections,
            HeSewerType connectionPointType)
        {
            CheckIfCatchmentsAreSimple();
            return Calculate(connections, connectionPointType, true);
        }

        /// <summary>
        /// Point-source mode: only point runoff layers are processed, and area layers add nothing.
        /// </summary>
        public He7CalculatedRunoffSummary CalculatePointSources(HeConnectionTableRowCollection connections,
            HeSewerType connectionPointType)
        {
            CheckIfCatchmentsAreSimple();
            return Calculate(connections, connectionPointType, false);
        }

        private void CheckIfCatchmentsAreSimple()
        {
            using (var cursor = FOGCursor.MakeSearchCursor(this.CatchmentElement))
            {
                foreach (IFeature catchmentFeature in cursor.Features)
                {
                    // ReSharper disable once UnusedVariable
                    bool simple = ((ESRI.ArcGIS.Geometry.ITopologicalOperator)catchmentFeature.Shape).IsSimple;
                }
            }
        }

        /// <summary>
        /// Returns an empty summary when no connection row belongs to the catchment layer.
        /// Otherwise the summary is the sum of every per-catchment, per-layer summary whose
        /// catchment allows calculation.
        /// </summary>
        private He7CalculatedRunoffSummary Calculate(HeConnectionTableRowCollection connections,
            HeSewerType connectionPointType, bool areaMode)
        {
            var result = new He7CalculatedRunoffSummary();
            // Catchment-level dataset, used here for the allowed check and handed to each
            // calculator.
            IHe7CatchmentAssignmentDataset catchmentDataset = (IHe7CatchmentAssignmentDataset)this.Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(CatchmentElement);
            // Only rows whose dataset name equals the catchment layer's DB name count. Rows that
            // point to other datasets are ignored.
            var queriedCatchmentIds = connections.FindItemsByDatasetName(CatchmentElement.DBName).Select(conTableRow => { return conTableRow.CatchmentID; }).ToList();
            if (!queriedCatchmentIds.Any()) { // no connections to individual catchments
                return result;
            }
            // Forces the lazy iterator. A repeated AreaId makes ToDictionary throw.
            Dictionary<string, IHe7RunoffAreaAssignment> catchmentAssignments = GetCurrentCatchmentAssignments(queriedCatchmentIds).ToDictionary(assignment => assignment.AreaId);
            // Every sub-assignment below gets the inlet ID of the first row in the whole
            // collection, whichever dataset that row belongs to. An empty collection has already
            // returned above, so index 0 exists here.
            string connectionPointId = connections[0].ConnectionPointID;

            var idField = CatchmentElement.Fields.IDField;
            string idClause = FogQueryConstructor.IdFieldInList(idField.ESRIName, queriedCatchmentIds );
            // Leaves out catchments whose role equals the Capture value. It is ANDed with the ID
            // list, so only listed, non-capture catchments are read.
            string notCaptureClause = string.Format("({0} <> {1})", CatchmentElement.Fields.FindESRIName(He7StructureConstants.Catchments.CATCHMENT_ROLE), (short)CatchmentRole.Capture);
            IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, FogQueryConstructor.And(idClause, notCaptureClause));
            using (var catchmentCursor = FOGCursor.MakeSearchCursor(CatchmentElement.ESRIFeatureClass, filter))
            {
                // Fetched once and reused by every calculator built in the loop.
                FogSpatialIndexQuery catchmentIndexedFeatures = IndexQueryPool.GetIndexQuery(CatchmentElement);
                foreach (IFeature catchmentFeature in catchmentCursor.Features) {
                    string catchmentId = CatchmentElement.GetRowValue<string>(catchmentFeature, CatchmentElement.Fields.IDFieldName);
                    // Throws KeyNotFoundException if the finder returned no connection type for a
                    // queried catchment.
                    IHe7RunoffAreaAssignment ownerCatchmentAssignment = catchmentAssignments[catchmentId];
                    foreach (IFogSiteLayer siteLayer in this.Structure.RunoffDataset.Layers) {
                        var sourceElement = siteLayer.Element;
                        He7CalculatedRunoffSummary calculatedSourceRunoff = null;
                        // Example: with areaMode false, a point layer goes to the point calculator
                        // and a polygon layer leaves calculatedSourceRunoff null. With areaMode
                        // true the roles swap.
                        if (sourceElement.ESRIFeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint && ! areaMode) {
                            var catchmentCalculatorForPointSource = new He7CatchmentCalculatorForPointSource {
                                Structure = this.Structure,
                                CatchmentElement = CatchmentElement,
                                SourceElement = sourceElement,
                                CancelValidator = this.ProgressBar,
                                CatchmentIndexedFeatures = catchmentIndexedFeatures,
                                IndexQueryPool = IndexQueryPool,
                                OwnerCatchmentAssignment = ownerCatchmentAssignment,
                                CatchmentDataset = catchmentDataset,
                                CurrentOwnerCatchmentSubAssignment = new He7PartialRunoffAreaAssignment(catchmentId) {
                                    InletId = connectionPointId,
                                    ConnectionPointType = connectionPointType
                                }
                            };
                            calculatedSourceRunoff = catchmentCalculatorForPointSource.Calculate(catchmentFeature);
                        }
                        else if (sourceElement.ESRIFeatureClass.ShapeType != ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint) {
                            if (areaMode) {

                                var catchmentCalculatorForAreaSource = new He7CatchmentCalculatorForAreaSource {

                                     Structure = this.Structure,
                                    CatchmentElement = CatchmentElement,
                                    SourceElement = sourceElement,
                                    CancelValidator = this.ProgressBar,
                                    CatchmentIndexedFeatures = catchmentIndexedFeatures,
                                    IndexQueryPool = IndexQueryPool,
                                    OwnerCatchmentAssignment = ownerCatchmentAssignment,
                                    CatchmentDataset = catchmentDataset,
                                    CurrentOwnerCatchmentSubAssignment = new He7PartialRunoffAreaAssignment(catchmentId) {
                                        InletId = connectionPointId,
                                        ConnectionPointType = connectionPointType
                                    }
                                };
                                calculatedSourceRunoff = catchmentCalculatorForAreaSource.Calculate(catchmentFeature);
                            }
                        }

                        // The calculators run even when the catchment forbids calculation, and the
                        // area calculator then prohibits its sources. In that case the summary is
                        // dropped here.
                        if (catchmentDataset.IsCalculationAllowed(catchmentFeature) && calculatedSourceRunoff != null) {
                            result.Add(calculatedSourceRunoff);
                        }

                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Lazy iterator: nothing is queried until the caller enumerates it. Each yielded
        /// assignment is keyed by the runoff source ID and filled from its connection type.
        /// </summary>
        private IEnumerable<IHe7RunoffAreaAssignment> GetCurrentCatchmentAssignments(IEnumerable<string> catchmentIds)
        {
            var runoffSourceConnectionTypeBatchFinder = new He7RunoffSourceConnectionTypeBatchFinder { Structure = this.Structure };
            foreach (IHe7RunoffSourceConnectionType connectionType in runoffSourceConnectionTypeBatchFinder.FindConnectionTypes(CatchmentElement, catchmentIds))
            {
                IHe7RunoffAreaAssignment assignment = new He7RunoffAreaAssignment(connectionType.RunoffSourceId);
                assignment.UpdateByConnectionType(connectionType);
                yield return assignment;
            }
        }
    }
}

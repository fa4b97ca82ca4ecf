/*
 * Saves manually edited runoff-source assignments, then cuts site connections lying in the
 * affected catchments. Assign first collects catchment IDs from created or modified assignments
 * whose source is the catchment element. It then writes assignments into source features per
 * dataset through update cursors and rebuilds connection lines for the changed sources. Last, for
 * each involved dataset it builds a spatially indexed bag of those catchment geometries and breaks
 * site connections in every site layer against it. Initialize must run before Assign, since the
 * filter on catchment assignments uses the element it stores.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment.Assignment.Manual;
using FOG.Project.HystemExtran7.Catchment.Connection;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual
{
    internal sealed class He7ManualAssigner : FogManualAssigner
    {
        /// <summary>
        /// Set by Initialize; IsConnectionToCatchment dereferences it, so Assign fails if
        /// Initialize has not run.
        /// </summary>
        private IFogElement m_catchmentElement;

        public override void Initialize()
        {
            m_catchmentElement = Structure[StructureConstants.Catchments.ELEMENT_NAME];
        }

        public override void Assign()
        {
            // The IDs are taken before saving and used only after it, when connections are broken.
            DatasetIdsCollection catchmentIdsByDataset = GetAllCatchmentIdsInvolved();

            SaveNewAssignments();

            BreakConnectionsOfOverlappedSiteData(catchmentIdsByDataset);
        }

        private void BreakConnectionsOfOverlappedSiteData(
                FogManualAssigner.DatasetIdsCollection catchmentIdsByDataset)
        {
            // A null or empty collection means no catchment was touched, so nothing is cut.
            if (catchmentIdsByDataset == null || catchmentIdsByDataset.IsEmpty)
            {
                return;
            }

            //NOTE: only specific dataset can be cut - process each layer individually.
            foreach (string dataset in catchmentIdsByDataset.DatasetNames)
            {
                // Dataset names not found in the structure are skipped.
                IFogElement element = Structure[dataset];
                if (element == null)
                    continue;

                // Selects only this dataset's involved catchments by their ID field.
                IQueryFilter catchmentDatasetQuery = GdbUtils.CreateQueryFilter(
                        FOGCursor.MakeFieldsList(element, true, true, element.Fields.IDFieldName),
                        FogQueryConstructor.IdFieldInList(
                                element.Fields.IDField.ESRIName,
                                catchmentIdsByDataset.GetDatasetIds(dataset))
                    );

                IEnumGeometry datasetGeometry = GdbUtils.GetGeometriesAsGeometryBag(
                        element.ESRIFeatureClass,
                        catchmentDatasetQuery);
                // A dataset whose IDs match no geometry is skipped.
                if (datasetGeometry == null || datasetGeometry.Count == 0)
                {
                    continue;
                }

                IGeometry geometry = (IGeometry) datasetGeometry;
                // The index is built once per dataset and then shared by every site layer.
                GeometryUtils.BuildSpatialIndex(geometry);

                // Every runoff-dataset layer is returned whatever catchment element is passed, so
                // each involved dataset runs against the same layers.
                IEnumerable<IFogSiteLayer> compatibleSiteLayers = GetSiteLayersCompatibleWithCatchments(element);
                if (compatibleSiteLayers == null)
                    continue;

                foreach (IFogSiteLayer siteLayer in compatibleSiteLayers)
                {
                    if (siteLayer == null || siteLayer.Element == null || siteLayer.Element.IsEmpty)
                        continue;

                    // Each usable site layer is processed against the whole geometry bag of this
                    // dataset.
                    CatchmentEngine.BreakSiteConnections(siteLayer.Element, geometry);
                }
            }
        }

        #region ASSIGNMENT

        private FogManualAssigner.DatasetIdsCollection GetAllCatchmentIdsInvolved()
        {
            // Keyed by source element name, and limited by the query below to created or modified
            // assignments whose source element is the catchment element.
            DatasetIdsCollection affectedCatchmentIds = new DatasetIdsCollection();

            var relevantAssignments = from asgn in AssignmentDomain.AssignmentCollection
                where asgn.Status == FogRowStatuses.Modified || asgn.Status == FogRowStatuses.Created
                where IsConnectionToCatchment(asgn)
                select asgn;

            foreach (IFogRunoffSourceAssignment assignment in relevantAssignments)
            {
                affectedCatchmentIds.Add(
                        assignment.SourceElementName,
                        assignment.SourceId);
            }

            return affectedCatchmentIds;
        }

        private void SaveNewAssignments()
        {
            SaveNewAssignmentRows();

            SynchronizeConnectionVisualization();
        }

        private void SaveNewAssignmentRows()
        {
            // Groups assignments by source dataset; the cast that follows throws if the created
            // dataset is not assignable.
            var datasetsWithModification = AssignmentDomain.CollectAllAssignmentsForModifiedRunoffSources()
                                                           .GroupBy(assignment => assignment.SourceElementName);

            foreach (var group in datasetsWithModification)
            {
                IFogElement element = Structure[group.Key];
                IHe7AssignableDataset dataset =(IHe7AssignableDataset) Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(element);

                var pointFinder = new He7RunoffSourceConnectionTypeBatchFinder
                {
                    Structure = this.Structure
                };

                // Multiple is tested before single, so a dataset implementing both is saved as
                // multiple.
                if (dataset is IHe7MultipleAssignableDataset)
                {
                    // ToDictionary throws on duplicate area IDs; an empty result skips the dataset
                    // without opening a cursor.
                    var assignments = pointFinder.FindMultipleConnectionTypes(@group)
                                                 .Select(connectionType => new He7MultipleRunoffAreaAssignment(connectionType))
                                                 .ToDictionary(assignment => assignment.AreaId);

                    if (assignments.Count == 0)
                        continue;

                    IQueryFilter idQueryFilter = GdbUtils.CreateQueryFilter(
                            string.Empty,
                            FogQueryConstructor.IdFieldInList(element, element.Fields.IDFieldName, assignments.Keys));

                    using (
                        FOGCursor cursor = FOGCursor.MakeUpdateCursor(element.ESRIFeatureClass, idQueryFilter))
                    {
                        foreach (IRow row in cursor.Rows)
                        {
                            string id = element.GetRowValue<string>(row, element.Fields.IDFieldName);
                            // The filter restricts rows to the dictionary keys, so each row's ID
                            // is expected to be found here.
                            var assignment = assignments[id];
                            ((IHe7MultipleAssignableDataset)dataset).SaveAssignmentInFeature(assignment, (IFeature)row);
                            // Writes back the feature SaveAssignmentInFeature just changed.
                            cursor.UpdateCurrent();
                        }
                    }
                }
                else if (dataset is IHe7SingleAssignableDataset)
                {
                    // Same steps as the multiple branch, using single-connection assignments.
                    var assignments = pointFinder.FindSingleConnectionTypes(@group)
                                                 .Select(connectionType => new He7SingleRunoffAreaAssignment(connectionType))
                                                 .ToDictionary(assignment => assignment.AreaId);
                    

                    if (assignments.Count == 0)
                        continue;

                    IQueryFilter idQueryFilter = GdbUtils.CreateQueryFilter(
                            string.Empty,
                            FogQueryConstructor.IdFieldInList(element, element.Fields.IDFieldName, assignments.Keys));

                    using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(element.ESRIFeatureClass, idQueryFilter))
                    {
                        foreach (IRow row in cursor.Rows)
                        {
                            string id = element.GetRowValue<string>(row, element.Fields.IDFieldName);
                            var assignment = assignments[id];
                            ((IHe7SingleAssignableDataset)dataset).SaveAssignmentInFeature(assignment, (IFeature)row);
                            cursor.UpdateCurrent();
                        }
                    }
                }
            }
        }

        private void SynchronizeConnectionVisualization()
        {
            // Groups source IDs of created or modified assignments by their element looked up in
            // the structure, reading the assignment collection directly.
            var datasetsWithModification = AssignmentDomain.AssignmentCollection
                                                           .Where(assignment => assignment.Status == FogRowStatuses.Created ||
                                                                                assignment.Status == FogRowStatuses.Modified)
                                                           .ToLookup(assignment => Structure[assignment.SourceElementName],
                                                                     assignment => assignment.SourceId);

            foreach (IGrouping<IFogElement, string> group in datasetsWithModification)
            {
                // One visualization build runs per element, covering all of its changed IDs.
                var areas = new HeItemsForConnectionLineVisualization(group.Key)
                {
                    Ids = group.ToList()
                };

                new He7AssignmentVisualizationBuilder
                    {
                        Structure = Structure,
                        Areas = areas
                    }.Build();
            }
        }

        #endregion

        #region TOGGLEABLE

        private bool IsConnectionToCatchment(IFogRunoffSourceAssignment connectionRow)
        {
            // Compares by the element's internal name.
            return connectionRow.SourceElementName == m_catchmentElement.InternalName;
        }

        #endregion
        
        private IEnumerable<IFogSiteLayer> GetSiteLayersCompatibleWithCatchments(IFogElement catchmentElement)
        {
            return Structure.RunoffDataset.Layers;
        }

        /// <summary>
        /// Null when Structure is null; the cast throws if Catchment is not this engine type.
        /// </summary>
        private He7CatchmentEngine CatchmentEngine => (He7CatchmentEngine)Structure?.Catchment;
    }
}

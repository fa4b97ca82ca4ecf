/*
 * Assigns one site or runoff source area to nearby connection points. The search area is the
 * selected representation geometry buffered by MaxDistance. A caller gates each feature with
 * IsAssignmentPossible and then calls Assign, which reaches DoAssign. DoAssign skips features with
 * empty geometry, then checks whether the dataset allows assignment and whether a catchment
 * overlaps the source; if either check fails, a null assignment is saved. Otherwise, existing
 * connection rows seed the description, and the filtered connection points are ranked by the
 * Measurer. LocateInletAndAssignByNearest then picks connections according to the source's own
 * sewer type, and the result is saved into the feature.
 */
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Site;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic
{
    internal class He7ClosestSingleRunoffSourceAssigner : He7SingleRunoffSourceAssigner
    {
        private readonly He7SiteAreaDescriptionFactory m_siteAreaDescriptionFactory = new He7SiteAreaDescriptionFactory();

        /// <summary>
        /// The radius passed to Buffer around the representation geometry; only connection points
        /// inside that buffer reach the ranking step.
        /// </summary>
        public double MaxDistance { get; set; }

        public HeSiteRunoffAreaDistanceMeasurer Measurer { get; set; }

        public HeSiteRunoffAreaGeometrySelector SourceGeometrySelector { get; set; }

        /// <summary>
        /// Only a Combined classification of the existing rows stops assignment; any other
        /// classification lets DoAssign run.
        /// </summary>
        public override bool IsAssignmentPossible(IFogConnectionTableRowCollection existingConnectionsForArea)
        {
            IHe7RunoffSourceConnectionType existingConTableRowsClassification = RunoffConnectionsDictionary.GetConnectionType(SourceElement, existingConnectionsForArea);
            // IF user locked at least one connection of extend DAT_Catchment, we don't do calculation and leave the catchment without changes
            return (existingConTableRowsClassification.SewerType != HeSewerType.Combined);
        }

        protected override void DoAssign()
        {
            HeSewerType sourceSewerType = SourceDataset.GetSewerType(SourceFeature);
            var extent = ConnectionPoints.GetGeometryForConnectionPoints(SourceFeature);
            // The empty-geometry exit comes before the permission and overlap checks, so such a
            // feature is left untouched even when assignment is not allowed.
            if (GeometryUtils.IsNullOrEmpty(extent) || GeometryUtils.IsEmptyArea(extent))
            {
                // Feature is or has a null geometry or has just a section
                // (because each section was split by geoproc operation)
                return; // assign is not possible
            }

            // When assignment is impossible, the else branch saves a null assignment into the
            // feature instead of searching for connection points.
            if (!IsAssignmentImpossible())
            {
                string sourceId = (string)GdbUtils.GetRowValue(SourceFeature, SourceElement.Fields.IDField.ESRIIndex);
                var sourceDescription = m_siteAreaDescriptionFactory.CreateLightExistingArea(SourceFeature, sourceId, extent, SourceElement);
                IHe7RunoffSourceConnectionType existingConTableRowsClassification = RunoffConnectionsDictionary.GetConnectionType(SourceElement, sourceId, ConnectionTableRowCollection);
                // Connections already in the table update the assignment first, so the CanAssign
                // checks during ranking take them into account.
                sourceDescription.Assignment.UpdateByConnectionType(existingConTableRowsClassification);
                
                var representationGeometry = SourceGeometrySelector.SelectRunoffAreaRepresentationGeometry(sourceDescription.GeometryForConnectionPoint);
                // When the selector yields no geometry, the method returns without saving, and the
                // feature keeps its current values.
                if (representationGeometry == null)
                    return;
                var searchGeometry = ((ITopologicalOperator)representationGeometry).Buffer(MaxDistance);
                ConnectionPoints.PrepareSewerTypeCompatibleFilter(sourceSewerType, searchGeometry);
                using (FOGCursor connectionPointFeatureCursor = ConnectionPoints.Search())
                {
                    LocateInletAndAssignByNearest(sourceDescription, representationGeometry, connectionPointFeatureCursor);
                    SaveAssignmentInSiteAreaFeature(sourceDescription.Assignment, SourceFeature);
                }
            }
            else
            {
                SaveAssignmentInSiteAreaFeature(null, SourceFeature);
            }
        }

        private void LocateInletAndAssignByNearest(He7SiteAreaDescription sourceDescription, IGeometry sourceRepresentationGeometry, FOGCursor connectionPointFeatureCursor)
        {
            var topDistancesByType = new He7SimplifiedConnectionPointDistancesByType();
            // The source's own sewer type, read again here, decides which branches of the ranking
            // loop may add connections.
            var sewerType = SourceDataset.GetSewerType(SourceFeature);
            var assignment = sourceDescription.Assignment;

            foreach (var connectionPoint in connectionPointFeatureCursor.Features)
            {
                CancelValidator.ValidateCanceled();
                var connectionId = this.ConnectionPointElement.GetRowValue<string>(connectionPoint, StructureConstants.ConnectionPoints.CONNECTION_POINT_ID);
                if (string.IsNullOrEmpty(connectionId)) 
                    continue;
                
                var sewerTypeCP = this.ConnectionPointElement.GetNullableRowValue<HeSewerType>(connectionPoint, He7StructureConstants.ConnectionPoints.TYPE) ?? HeSewerType.Combined;
                var line = (IPolyline)connectionPoint.Shape;
                var distanceToClosestPointOnLine = Measurer.GetDistanceToConnectionPoint(sourceRepresentationGeometry, line);
                topDistancesByType.TryAddDistance(connectionId, sewerTypeCP, distanceToClosestPointOnLine);
            }
            var nearestTypes = topDistancesByType.GetSorted();
            // Example, assuming GetSorted lists entries by increasing distance: Sanitary at 8 and
            // Storm at 15. For a Sanitary source with CanAssignSanitary true, the Sanitary point
            // is added and the loop stops. For a Storm source, the Sanitary entry is passed over,
            // Storm is added and the loop stops. For any other source type, Storm is added and
            // then the nearest Sanitary point is added too, if one exists and CanAssignSanitary
            // allows it.
            foreach (var nearestMeasurement in nearestTypes)
            {
                if (nearestMeasurement.SewerType == HeSewerType.Combined
                    && assignment.CanAssignCombined)
                {
                    AddConnection(assignment, nearestMeasurement.SewerType, nearestMeasurement.Id);
                    break;
                }
                if (nearestMeasurement.SewerType == HeSewerType.Storm
                    && assignment.CanAssignStorm)
                {
                    AddConnection(assignment, nearestMeasurement.SewerType, nearestMeasurement.Id);
                    // A Storm source gets the storm connection only.
                    if (sewerType == HeSewerType.Storm)
                    {
                        break;
                    }

                    var sanitaryMeasurement = nearestTypes.FirstOrDefault(distance => distance.SewerType == HeSewerType.Sanitary);
                    if (sanitaryMeasurement == null || !assignment.CanAssignSanitary)
                    {
                        break;
                    }
                    AddConnection(assignment, sanitaryMeasurement.SewerType, sanitaryMeasurement.Id);
                    break;
                }
                // A Sanitary entry is taken directly only when the source itself is Sanitary; for
                // other source types it can be added only as the partner of a Storm entry.
                if (sewerType == HeSewerType.Sanitary
                    && nearestMeasurement.SewerType == HeSewerType.Sanitary
                    && assignment.CanAssignSanitary)
                {
                    AddConnection(assignment, nearestMeasurement.SewerType, nearestMeasurement.Id);
                    break;
                }
            }
        }

        /// <summary>
        /// Returns true when the dataset forbids assignment for the feature; only if the dataset
        /// allows it is the costlier catchment-overlap test run.
        /// </summary>
        private bool IsAssignmentImpossible()
        {
            if (!SourceDataset.IsAssignmentAllowed(SourceFeature))
            {
                return true;
            }
            return CatchmentIntersectionIndicator.IsRunoffSourceOverlappedByCatchment(SourceDataset, SourceFeature);
        }
    }
}

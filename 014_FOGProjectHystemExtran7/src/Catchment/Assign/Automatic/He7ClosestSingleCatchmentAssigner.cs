/*
 * Connects one catchment feature to the nearest connection points whose sewer type fits, using a
 * pluggable proximity strategy. A caller first asks IsAssignmentPossible with the catchment's
 * existing connection rows, then calls Assign, which reaches DoAssign. DoAssign builds the
 * connection geometry and leaves the feature untouched if that geometry is empty or has no area.
 * It seeds a light description with the connections already recorded, then searches for connection
 * points near the strategy's representation geometry. LocateInletAndAssignByNearest ranks those
 * points by type and distance and adds the chosen connections, and the assignment is then written
 * back into the feature.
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

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic
{
    internal sealed class He7ClosestSingleCatchmentAssigner : He7SingleCatchmentAssigner
    {
        /// <summary>
        /// One factory instance serves every feature handled by this assigner.
        /// </summary>
        private readonly He7CatchmentDescriptionFactory m_catchmentDescriptionFactory = new He7CatchmentDescriptionFactory();

        /// <summary>
        /// Supplies both the search geometry and the distance measure, and is dereferenced without
        /// a null check, so it must be set before Assign runs.
        /// </summary>
        public HeCatchmentProximityStrategy ProximityStrategy { get; set; }

        /// <summary>
        /// Only a Combined classification of the existing rows blocks assignment; Storm, Sanitary
        /// or any other classification lets DoAssign run.
        /// </summary>
        public override bool IsAssignmentPossible(IFogConnectionTableRowCollection existingConnectionsForArea)
        {
            IHe7RunoffSourceConnectionType existingConTableRowsClassification = RunoffConnectionsDictionary.GetConnectionType(CatchmentElement, existingConnectionsForArea);
            // IF user locked at least one connection of extend DAT_Catchment, we don't do calculation and leave the catchment without changes
            return (existingConTableRowsClassification.SewerType != HeSewerType.Combined);
        }

        protected override void DoAssign()
        {
            HeSewerType catchmentType = GetCatchmentType(CatchmentFeature);
            var extent = ConnectionPoints.GetGeometryForConnectionPoints(CatchmentFeature);
            // The connection geometry is cast to IArea, so it is expected to be polygonal. A zero
            // area returns before SaveAssignmentInFeature, so the stored assignment stays as it
            // was.
            if (GeometryUtils.IsNullOrEmpty(extent) || ((IArea)extent).Area == 0)
            {
                // Catchment feature is or has a null geometry or has just a section
                // (because each section was split by geoproc operation)
                return; // assign is not possible
            }

            string catchmentId = (string)GdbUtils.GetRowValue(CatchmentFeature, m_catchmentIdField.ESRIIndex);
            var catchmentDescription = m_catchmentDescriptionFactory.CreateLightExistingArea(CatchmentFeature, catchmentId, extent, CatchmentElement);
            // The rows already in the connection table update the assignment before any new
            // connection is added, and the CanAssignCombined/Storm/Sanitary checks in
            // LocateInletAndAssignByNearest read that updated assignment.
            IHe7RunoffSourceConnectionType existingConTableRowsClassification = RunoffConnectionsDictionary.GetConnectionType(CatchmentElement, catchmentId, ConnectionTableRowCollection);
            catchmentDescription.Assignment.UpdateByConnectionType(existingConTableRowsClassification);

            var areaRepresentation = ProximityStrategy.ConstructRepresentationGeometry(extent);
	        // The filter admits only points compatible with the catchment's own sewer type that
	        // fall within the representation geometry, so every point the cursor returns has
	        // already passed both tests.
	        ConnectionPoints.PrepareSewerTypeCompatibleFilter(catchmentType, areaRepresentation);
		    using (FOGCursor connectionPointFeatureCursor = ConnectionPoints.Search())
		    {
                LocateInletAndAssignByNearest(catchmentDescription, connectionPointFeatureCursor);
                // Saving happens inside the using block, before the cursor is disposed.
                CatchmentDataset.SaveAssignmentInFeature(catchmentDescription.Assignment, CatchmentFeature);
            }
		}

        /// <summary>
        /// Example, assuming GetSorted lists entries by increasing distance: Storm at 12, Combined
        /// at 20 and Sanitary at 30, with CanAssignStorm and CanAssignSanitary true. Storm is
        /// added, then Sanitary, and the loop stops, so Combined is never reached. If Combined came
        /// first and CanAssignCombined were true, only Combined would be added. A Sanitary entry
        /// met on its own is passed over.
        /// </summary>
        private void LocateInletAndAssignByNearest(He7CatchmentDescription catchmentDescription, FOGCursor connectionPointFeatureCursor)
        {
            var topDistancesByType = new He7SimplifiedConnectionPointDistancesByType();
            var catchmentAssignment = catchmentDescription.Assignment;
            foreach (var connectionPoint in connectionPointFeatureCursor.Features)
            {
                // Checked once per connection point, so a long scan can be interrupted between
                // points.
                CancelValidator.ValidateCanceled();
                var connectionId = this.ConnectionPointElement.GetRowValue<string>(connectionPoint, StructureConstants.ConnectionPoints.CONNECTION_POINT_ID);
                if (string.IsNullOrEmpty(connectionId))
                {
                    continue;
                }
                // A point with no type value is treated as Combined.
                var sewerType = this.ConnectionPointElement.GetNullableRowValue<HeSewerType>(connectionPoint, He7StructureConstants.ConnectionPoints.TYPE) ?? HeSewerType.Combined;
                var line = (IPolyline)connectionPoint.Shape;
                // The distance is measured from the description's GeometryForConnectionPoint, not
                // from the representation geometry used for the search filter.
                var distanceToClosestPointOnLine = ProximityStrategy.GetDistanceToConnectionPoint(catchmentDescription.GeometryForConnectionPoint, line);
                topDistancesByType.TryAddDistance(connectionId, sewerType, distanceToClosestPointOnLine);
            }
            var nearestTypes = topDistancesByType.GetSorted();
            foreach (var nearestMeasurement in nearestTypes)
            {
                if (nearestMeasurement.SewerType == HeSewerType.Combined
                    && catchmentAssignment.CanAssignCombined)
                {
                    AddConnection(catchmentAssignment, nearestMeasurement.SewerType, nearestMeasurement.Id);
                    break;
                }
                if (nearestMeasurement.SewerType == HeSewerType.Storm
                    && catchmentAssignment.CanAssignStorm)
                {
                    AddConnection(catchmentAssignment, nearestMeasurement.SewerType, nearestMeasurement.Id);
                    // The Sanitary partner is looked up in the whole sorted list, so it may lie
                    // nearer or farther than the chosen Storm entry.
                    var sanitaryMeasurement = nearestTypes.FirstOrDefault(distance => distance.SewerType == HeSewerType.Sanitary);
                    if (sanitaryMeasurement == null || !catchmentAssignment.CanAssignSanitary)
                    {
                        break;
                    }
                    AddConnection(catchmentAssignment, sanitaryMeasurement.SewerType, sanitaryMeasurement.Id);
                    break;
                }
            }
        }
    }
}

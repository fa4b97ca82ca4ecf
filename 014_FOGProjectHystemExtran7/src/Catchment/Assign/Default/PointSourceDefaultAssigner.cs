/*
 * Assigns a newly created point runoff source to the nearest compatible connection point and draws
 * its connection line. AssignNewPointSource checks its inputs and caches the dataset and the
 * connection point element in members that later helpers read, then runs the search. A point that
 * overlaps a catchment is not assigned. Otherwise connection points within the auto-assign
 * distance that pass the sewer-type filter are collected with their distances, and the closest one
 * wins. Its ID is written to the source's row through an update cursor, and a connection line is
 * then built for the source.
 */
namespace FOG.Project.HystemExtran7.Catchment.Assign.Default {

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;
    using FOG.Common;
    using FOG.Common.ArcGisSystem;
    using FOG.Interfaces;
    using FOG.Project.HystemExtran7.Catchment.Assign.Automatic;
    using FOG.Project.HystemExtran7.Catchment.Construction;
    using FOG.Project.HystemExtran7.ConnectionLines;
    using FOG.Project.HystemExtran7.SpecificObjects.PointSource;

    /// <summary>
    /// Processes the logic of default catchment assigning.
    /// </summary>
    internal class PointSourceDefaultAssigner {
        /// <summary>
        /// Replaced on each AssignNewPointSource call and read by WriteAssignedInletIdToSource, so
        /// it only holds the right dataset during that call.
        /// </summary>
        private IHe7RunoffSourceAssignmentDataset m_pointSourceDataset;

        /// <summary>
        /// Must be set before AssignNewPointSource; every element, setting and the catchment engine
        /// come from it.
        /// </summary>
        public IFogStructure Structure { get; set; }

        /// <summary>
        /// Set on each AssignNewPointSource call before the search helpers read it.
        /// </summary>
        private IFogElement ConnectionPointElement { get; set; }

        /// <summary>
        /// Assign each point to closest connection point if there was no any assignment.
        /// </summary>
        public void AssignNewPointSource(NewPointRunoffSource pointSource, IHe7RunoffSourceAssignmentDataset pointSourceDataset) {
            if (pointSource == null) {
                throw new ArgumentNullException("pointSource");
            }
            if (pointSourceDataset == null) {
                throw new ArgumentNullException("pointSourceDataset");
            }
            m_pointSourceDataset = pointSourceDataset;
            ConnectionPointElement = Structure[StructureConstants.ConnectionPoints.ELEMENT_NAME];
            // A connection line is built only when an inlet was chosen; otherwise the source keeps
            // an empty assignment and gets no line.
            var assignedInlet = this.TryToAssignSourceToSomeInlet(pointSource);
            if (assignedInlet != null) {
                this.VisualizeAssignment(pointSource.Id);
            }
        }

        private IHe7SimplifiedConnectionPointDistance TryToAssignSourceToSomeInlet(NewPointRunoffSource runoffSource) {
            // A fresh empty assignment replaces any earlier one before the checks, so every early
            // return leaves the source without an inlet.
            runoffSource.Assignment = new He7SingleRunoffAreaAssignment(runoffSource.Id);
            // A point that lies on a catchment is not assigned.
            if (CheckSiteForIntersectingWithCatchment(runoffSource.Shape)) {
                return null;
            }
            var assignableConnectionPoints = new He7AssignableConnectionPoints();
            // The element must be initialised here before CollectConnectionPointWithDistances
            // prepares the filter and searches.
            assignableConnectionPoints.Initialize(ConnectionPointElement);
            var potentiallySuitableInlets = CollectConnectionPointWithDistances(runoffSource, assignableConnectionPoints);
            var assignment = AssignPointSource(runoffSource, potentiallySuitableInlets);
            return assignment;
        }

        private IHe7SimplifiedConnectionPointDistance AssignPointSource(NewPointRunoffSource runoffSource, List<IHe7SimplifiedConnectionPointDistance> potentiallySuitableInlets) {
            if (potentiallySuitableInlets.Count == 0) {
                return null;
            }
            // Keeps the smallest distance; on a tie the later candidate wins, because the current
            // one is kept only when the next is strictly farther. For distances 5, 3, 3 the third
            // candidate is chosen.
            IHe7SimplifiedConnectionPointDistance suitableConnectionPoint = potentiallySuitableInlets.Aggregate((current, next) =>
                next.Distance > current.Distance ? current : next);
            string assignedId = suitableConnectionPoint.Id;
            // The ID is set in memory first, because the writer takes it from
            // runoffSource.Assignment.
            runoffSource.Assignment.InletId = assignedId;
            WriteAssignedInletIdToSource(runoffSource);
            return suitableConnectionPoint;
        }

        private List<IHe7SimplifiedConnectionPointDistance> CollectConnectionPointWithDistances(NewPointRunoffSource runoffSource, He7AssignableConnectionPoints assignableConnectionPoints) {
            // The shape is copied before projecting, so the source's own geometry is not changed.
            IPoint centerPoint = GeometryUtils.CopyAndProject(runoffSource.Shape, ConnectionPointElement.ESRISpatialReference);
            double defaultSearchRadius = Structure.Project.ConfigurationManager.Extension.Options.ProjectSettings.AutoAssignDistance;
            double searchRadius = CommonUtils.ConvertMetersToSpatialReferenceUnits(defaultSearchRadius, centerPoint.SpatialReference);
            IGeometry searchGeometry = ((ITopologicalOperator) centerPoint).Buffer(searchRadius);
            // The prepared filter combines the buffer with sewer-type compatibility for the source
            // type, and Search relies on it.
            assignableConnectionPoints.PrepareSewerTypeCompatibleFilter(runoffSource.SourceType, searchGeometry);
            IFogField cpIdField = ConnectionPointElement.Fields.IDField;
            var helperInletAssigner = (He7CatchmentEngine) Structure.Catchment;
            var potentiallySuitableInlets = new List<IHe7SimplifiedConnectionPointDistance>();
            using (FOGCursor cursor = assignableConnectionPoints.Search()) {
                var proximity = (IProximityOperator) centerPoint;
                foreach (IFeature feature in cursor.Features) {
                    string name = GdbUtils.GetRowValue(feature, cpIdField.ESRIIndex) as string;
                    // Rows whose ID is not a non-empty string are skipped.
                    if (!string.IsNullOrEmpty(name)) {
                        double distance = proximity.ReturnDistance(feature.Shape);
                        // A null TYPE value becomes Unknown, and the anchor is the connection
                        // point geometry simplified by the catchment engine's builder.
                        potentiallySuitableInlets.Add(new He7SimplifiedConnectionPointDistance(name) {
                            Distance = distance,
                            AnchorOnConnectionPoint = helperInletAssigner.SingleConnectionPointGeometryBuilder.SimplifyConnectionPointGeometry(feature.Shape),
                            SewerType = assignableConnectionPoints.ConnectionPointElement.GetNullableRowValue<HeSewerType>(feature, He7StructureConstants.ConnectionPoints.TYPE) ?? HeSewerType.Unknown
                        });
                    }
                }
            }
            return potentiallySuitableInlets;
        }

        /// <summary>
        /// Returns false for an empty geometry or a missing catchment element; otherwise true when
        /// the spatial filter finds a catchment feature.
        /// </summary>
        private bool CheckSiteForIntersectingWithCatchment(IGeometry geometry) {
            bool intersects = false;
            if (!GeometryUtils.IsNullOrEmpty(geometry)) {
                IFogElement catchmentElement = Structure[StructureConstants.Catchments.ELEMENT_NAME];
                if (catchmentElement != null) {
                    IGeometry projectedGeometry = GeometryUtils.CopyAndProject(geometry, catchmentElement.ESRISpatialReference);
                    IQueryFilter filter = GdbUtils.CreateSpatialFilter(projectedGeometry, catchmentElement.ESRIFeatureClass);
                    filter.SubFields = FOGCursor.MakeFieldsList(catchmentElement, true, true);
                    intersects = GdbUtils.HasFeatures(catchmentElement.ESRIFeatureClass, filter);
                    CommonUtils.ReleaseComObjects(filter, projectedGeometry);
                }
            }
            return intersects;
        }

        private void WriteAssignedInletIdToSource(NewPointRunoffSource runoffSource) {
            IFogElement element = m_pointSourceDataset.Element;
            // The row is found by its OID; if none is found, nothing is written and no error is
            // raised.
            IQueryFilter filterByOid = GdbUtils.CreateQueryFilter(string.Empty,
                FogQueryConstructor.FieldEquals(element.Fields.OIDFieldName, runoffSource.Oid));
            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(element.ESRIFeatureClass, filterByOid)) {
                if (cursor.GetNext()) {
                    m_pointSourceDataset.SetConnectionPointReferenceToRunoffSource(cursor.CurrentFeature, runoffSource.Assignment);
                    cursor.UpdateCurrent();
                }
            }
            CommonUtils.ReleaseComObject(filterByOid);
        }

        /// <summary>
        /// Builds connection lines on the point flow source element for this one ID only.
        /// </summary>
        private void VisualizeAssignment(string id) {
            if (id == null) {
                throw new ArgumentNullException("id");
            }
            var builder = new He7ConnectionLineBuilder(Structure);
            builder.BuildForSourceObjects(Structure[He7StructureConstants.PointFlowSource.ELEMENT_NAME], new[] { id });
        }
    }
}

/*
 * Suggests and writes a default connection-point assignment for one area runoff source.
 * AssignAreaToConnectionPoint builds a suggestion through TryToSuggestAssignmentToSomeInlet and
 * hands it to the catchment engine's WriteAssignment, even when it is null. The suggestion step
 * drops sources with no runoff, sources that are neither catchment nor site, and sites that
 * overlap a catchment; for a catchment it first breaks site connections under its geometry.
 * Connection points within the configured auto-assign distance of the source's centre are gathered
 * with their distances, and the choice strategy fills a fresh assignment unless the source's slots
 * are already taken.
 */
namespace FOG.Project.HystemExtran7.Catchment.Assign.Default {

    using System;
    using System.Collections.Generic;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;
    using FOG.Common;
    using FOG.Common.ArcGisSystem;
    using FOG.Interfaces;
    using FOG.Project.HystemExtran7.Catchment.Assign.Automatic;

    /// <summary>
    /// Processes the logic of default catchment assigning.
    /// </summary>
    internal sealed class He7DefaultAreaAssigner : IHe7DefaultAreaAssigner {
        /// <summary>
        /// Chooses the best strategy for the next connection creation.
        /// </summary>
        private readonly He7ConnectionPointChoiceStrategy m_connectionPointChoiceStrategy = new He7ConnectionPointChoiceStrategy();

        /// <summary>
        /// Store CP element to avoid duplicated calls.
        /// </summary>
        private IFogElement m_connectionPointElement;

        /// <summary>
        /// Must be set before any assignment; it supplies the connection point and catchment
        /// elements, the runoff dataset layers, the project settings and the catchment engine.
        /// </summary>
        public IFogStructure Structure { get; set; }

        /// <summary>
        /// The structure's catchment must be a He7CatchmentEngine, otherwise the cast throws
        /// InvalidCastException.
        /// </summary>
        private He7CatchmentEngine Catchment {
            get { return (He7CatchmentEngine) this.Structure.Catchment; }
        }
      
        /// <summary>
        /// Assign each catchment to closest connection point if there was no any assignment.
        /// </summary>
        public void AssignAreaToConnectionPoint(IHe7ConstructedAreaRunoffSource runoffSource) {
            // Fails before any element lookup or query is made.
            if (runoffSource == null) {
                throw new ArgumentNullException("runoffSource");
            }
            // The suggestion is null whenever no connection is proposed, and it is passed on
            // unchanged.
            var assignment = this.TryToSuggestAssignmentToSomeInlet(runoffSource);
            this.AssignArea(runoffSource, assignment);
        }

        /// <summary>
        /// Processes assignment of catchment to eligible closest connection point.
        /// </summary>
        private void AssignArea(IHe7ConstructedAreaRunoffSource runoffSource, IFogRunoffAreaAssignment assignment) {
            this.Catchment.WriteAssignment(runoffSource, assignment);
        }

        /// <summary>
        /// The connection point element is looked up and cached on every call;
        /// GetNearestConnectionPointIds reads that field, so it only works after this line has run.
        /// </summary>
        private IFogRunoffAreaAssignment TryToSuggestAssignmentToSomeInlet(IHe7ConstructedAreaRunoffSource runoffSource) {
            m_connectionPointElement = Structure[StructureConstants.ConnectionPoints.ELEMENT_NAME];
            IFogRunoffSourceAreaType sourceSewerType = runoffSource.AreaType;
            IGeometry geometry = runoffSource.Geometry;
            // Sources flagged NoRunoff, and area types that are neither catchment nor site, get no
            // suggestion.
            if (runoffSource.NoRunoff || (!sourceSewerType.IsCatchment && !sourceSewerType.IsSite)) {
                return null;
            }
            // A site that overlaps any catchment feature is not assigned on its own.
            if (sourceSewerType.IsSite
                && IsSiteForIntersectingWithSomeCatchment(sourceSewerType.Element, geometry)) {
                return null;
            }
            // For catchments, site connections in every runoff dataset layer within the catchment
            // geometry are broken before the connection point search runs.
            if (sourceSewerType.IsCatchment) {
                BreakConflictingDirectConnections(geometry);
            }
            var closestConnectionPoints = this.GetNearestConnectionPointIds(runoffSource);
            // No candidate inside the search radius means no suggestion.
            if (closestConnectionPoints.IsEmpty) {
                return null;
            }
            var assignment = SuggestConnectionsToCreate(runoffSource, closestConnectionPoints);
            return assignment;
        }

        /// <summary>
        /// Returns the connection points within AutoAssignDistance metres of the source's centre
        /// that have a non-empty ID, with their distances. An empty geometry returns an empty
        /// result without any query.
        /// </summary>
        private He7SimplifiedConnectionPointDistancesByType GetNearestConnectionPointIds(IHe7ConstructedAreaRunoffSource runoffSource) {
            var resultDistances = new He7SimplifiedConnectionPointDistancesByType();
            IGeometry geometry = runoffSource.Geometry;
            if (GeometryUtils.IsNullOrEmpty(geometry)) {
                return resultDistances;
            }
            IFogField cpIdField = m_connectionPointElement.Fields.IDField;
            string whereClause;
            // Sanitary and storm sources match connection points whose TYPE is Combined or their
            // own type; for example, a storm source matches Storm and Combined points but not
            // Sanitary ones. Every other sewer type only needs a non-null ID.
            if (runoffSource.SewerType == HeSewerType.Sanitary || runoffSource.SewerType == HeSewerType.Storm) {
                whereClause = FogQueryConstructor.And(
                    FogQueryConstructor.FieldIsNotNull(cpIdField.ESRIName),
                    FogQueryConstructor.Or(FogQueryConstructor.FieldEquals(m_connectionPointElement, He7StructureConstants.ConnectionPoints.TYPE, (int)HeSewerType.Combined),
                        FogQueryConstructor.FieldEquals(m_connectionPointElement, He7StructureConstants.ConnectionPoints.TYPE, (short)runoffSource.SewerType)));
            }
            else {
                whereClause = FogQueryConstructor.FieldIsNotNull(cpIdField.ESRIName);
            }
            IPoint centerPoint;
            // Area geometries use their centroid; any other geometry is expected to be a point.
            if (geometry is IArea) {
                centerPoint = ((IArea) geometry).Centroid;
            }
            else {
                centerPoint = (IPoint) geometry;
            }
            // Projecting into the connection point spatial reference makes the buffer radius and
            // the measured distances use that reference's units.
            GeometryUtils.Project(centerPoint, m_connectionPointElement.ESRISpatialReference);
            double defaultSearchRadius = Structure.Project.ConfigurationManager.Extension.Options.ProjectSettings.AutoAssignDistance;
            // AutoAssignDistance is in metres and is converted to the units of the projected
            // point's spatial reference.
            double searchRadius = CommonUtils.ConvertMetersToSpatialReferenceUnits(defaultSearchRadius, centerPoint.SpatialReference);
            IGeometry searchGeometry = ((ITopologicalOperator) centerPoint).Buffer(searchRadius);
            IQueryFilter queryFilter = GdbUtils.CreateSpatialFilter(searchGeometry, m_connectionPointElement.ESRIFeatureClass);
            // Only the ID and TYPE fields are requested in addition to what the two flags add.
            queryFilter.SubFields = FOGCursor.MakeFieldsList(m_connectionPointElement, true, true, new[] {cpIdField.InternalName, He7StructureConstants.ConnectionPoints.TYPE});
            queryFilter.WhereClause = whereClause;
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(m_connectionPointElement.ESRIFeatureClass, queryFilter, true)) {
                var proximity = (IProximityOperator) centerPoint;
                foreach (IFeature feature in cursor.Features) {
                    // The where clause only excludes null IDs, so rows whose ID is not a non-empty
                    // string are skipped here.
                    if (!string.IsNullOrEmpty(GdbUtils.GetRowValue(feature, cpIdField.ESRIIndex) as string)) {
                        // The distance is measured from the centre point, not from the area's
                        // boundary.
                        double distance = proximity.ReturnDistance(feature.Shape);
                        resultDistances.TryAddDistance(m_connectionPointElement, (IFeatureBuffer)feature, distance);
                    }
                }
            }
            // The filter and the buffer are released after the cursor has been disposed.
            CommonUtils.ReleaseComObjects(queryFilter, searchGeometry);
            return resultDistances;
        }

        /// <summary>
        /// Catchments get a fresh multiple assignment with Combined as the requested type, unless
        /// both the sanitary and the storm slot are already taken. Other sources get a fresh single
        /// assignment with their own sewer type, unless an inlet is already set. Sanitary counts as
        /// taken only for a non-empty ID, storm for any non-null ID.
        /// </summary>
        private IFogRunoffAreaAssignment SuggestConnectionsToCreate(IHe7ConstructedAreaRunoffSource runoffSource, He7SimplifiedConnectionPointDistancesByType closestConnectionPoints) {
            var setOfOccupiedConnectionTypes = new HashSet<HeSewerType>();
            if (runoffSource.AreaType.IsCatchment) {
                // A missing assignment is created and stored on the source, so the source keeps an
                // empty assignment even when null is returned.
                if (runoffSource.Assignment == null) {
                    runoffSource.Assignment = new He7MultipleRunoffAreaAssignment(runoffSource.AreaId);
                }
                // The existing assignment must implement
                // IHe7MultipleSimplifiedRunoffAreaAssignment for the casts below.
                var assignment = runoffSource.Assignment;
                if (!string.IsNullOrEmpty(((IHe7MultipleSimplifiedRunoffAreaAssignment) assignment).SanitaryInletId)) {
                    setOfOccupiedConnectionTypes.Add(HeSewerType.Sanitary);
                }
                if (((IHe7MultipleSimplifiedRunoffAreaAssignment) assignment).StormInletId != null) {
                    setOfOccupiedConnectionTypes.Add(HeSewerType.Storm);
                }
                if (setOfOccupiedConnectionTypes.Contains(HeSewerType.Combined) ||
                    (setOfOccupiedConnectionTypes.Contains(HeSewerType.Sanitary) && setOfOccupiedConnectionTypes.Contains(HeSewerType.Storm))) {
                    return null;
                }
                // The suggestion is a new object; the source's stored assignment is not changed by
                // the strategy.
                var result = new He7MultipleRunoffAreaAssignment(runoffSource.AreaId);
                m_connectionPointChoiceStrategy.SuggestNewAssignment(closestConnectionPoints, result, HeSewerType.Combined);
                return result;
            }
            if (runoffSource.Assignment == null) {
                runoffSource.Assignment = new He7SingleRunoffAreaAssignment(runoffSource.AreaId);
            }
            // A source whose single assignment already has a non-empty InletId is left as it is.
            if (!string.IsNullOrEmpty(((IHe7SingleRunoffAreaAssignment) runoffSource.Assignment).InletId)) {
                return null;
            }
            var singleAssignment = new He7SingleRunoffAreaAssignment(runoffSource.AreaId);
            m_connectionPointChoiceStrategy.SuggestNewAssignment(closestConnectionPoints, singleAssignment, runoffSource.SewerType);
            return singleAssignment;
        }

        /// <summary>
        /// Asks the catchment engine to break site connections within the geometry for each layer
        /// of the structure's runoff dataset.
        /// </summary>
        private void BreakConflictingDirectConnections(IGeometry geometry) {
            foreach (IFogSiteLayer datasetLayer in Structure.RunoffDataset.Layers) {
                //we break all his connections and only then can decide where to assign
                Catchment.BreakSiteConnections(datasetLayer.Element, geometry);
            }
        }

        /// <summary>
        /// Returns false for a null element, an element that is not a site layer, or an empty
        /// geometry; otherwise true when the spatial filter finds at least one catchment feature.
        /// </summary>
        private bool IsSiteForIntersectingWithSomeCatchment(IFogElement siteAreaElement, IGeometry siteGeometry) {
            if (siteAreaElement == null || !siteAreaElement.IsSiteLayer
                || GeometryUtils.IsNullOrEmpty(siteGeometry)) {
                return false;
            }
            IFogElement catchmentElement = this.Structure[StructureConstants.Catchments.ELEMENT_NAME];
            return HasIntersectionWithCatchmentElement(siteGeometry, catchmentElement);
        }

        /// <summary>
        /// Works on a projected copy, so the site geometry itself stays in its own spatial
        /// reference; the copy and the filter are released before returning.
        /// </summary>
        private static bool HasIntersectionWithCatchmentElement(IGeometry siteGeometry, IFogElement catchmentElement) {
            var projectedGeometry = GeometryUtils.CreateCopy(siteGeometry);
            GeometryUtils.Project(projectedGeometry, catchmentElement.ESRISpatialReference);
            IQueryFilter filter = GdbUtils.CreateSpatialFilter(projectedGeometry, catchmentElement.ESRIFeatureClass);
            filter.SubFields = FOGCursor.MakeFieldsList(catchmentElement, true, true);
            bool result = GdbUtils.HasFeatures(catchmentElement.ESRIFeatureClass, filter);
            CommonUtils.ReleaseComObjects(filter, projectedGeometry);
            return result;
        }
    }
}

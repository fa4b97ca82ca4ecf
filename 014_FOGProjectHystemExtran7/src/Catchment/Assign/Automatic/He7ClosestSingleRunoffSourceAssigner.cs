/*
 * Assigns one site area to the nearest compatible connection point within a search distance.
 * DoAssign gets the area's geometry for connection points and lets SourceGeometrySelector reduce
 * it to a representation geometry. It buffers that geometry by MaxDistance and uses the buffer,
 * together with a sewer-type filter on ConnectionPoints, to fetch candidate points.
 * LocateInletAndAssignByNearest measures each candidate with Measurer and groups the distances by
 * sewer type. The choice strategy then writes its pick into the area description's assignment,
 * which DoAssign saves to the feature. Measurer and SourceGeometrySelector must be set before
 * DoAssign runs.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Site;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic
{
    internal class He7ClosestSingleRunoffSourceAssigner : He7SingleRunoffSourceAssigner
    {
        /// <summary>
        /// Builds the He7SiteAreaDescription that carries the area's ID and geometry, plus the
        /// assignment that the choice strategy fills in.
        /// </summary>
        private readonly He7SiteAreaDescriptionFactory m_siteAreaDescriptionFactory = new He7SiteAreaDescriptionFactory();
        private readonly He7ConnectionPointChoiceStrategy m_connectionPointChoiceStrategy = new He7ConnectionPointChoiceStrategy();

        /// <summary>
        /// Used unchanged as the buffer distance around the representation geometry, so it is in
        /// that geometry's coordinate units.
        /// </summary>
        public double MaxDistance { get; set; }

        public HeSiteRunoffAreaDistanceMeasurer Measurer { get; set; }

        public HeSiteRunoffAreaGeometrySelector SourceGeometrySelector { get; set; }

        public override bool IsAssignmentPossible(IFeatureBuffer areaRow, bool overwriteLockedConnections)
        {
            // An area with a virtual location is never reassigned here; the check applies only
            // when the dataset supports virtual locations.
            if (SourceDataset is IHe7VirtualRunoffSourceAssignmentDataset hasVirtualLocationDataset && hasVirtualLocationDataset.HasVirtualLocation(areaRow))
            {
                return false;
            }

            IFogSingleConnectionRunoffAreaAssignment assignment = SourceDataset.ReadAssignment(areaRow);
            if (!overwriteLockedConnections && assignment.Locked)
            {
                return false;
            }

            // Only areas without an inlet qualify; a locked area with an empty inlet still
            // qualifies when overwriteLockedConnections is true.
            return string.IsNullOrEmpty(assignment.InletId);
        }

        protected override void DoAssign()
        {
            IGeometry geometryForConnectionPoints = ConnectionPoints.GetGeometryForConnectionPoints(SourceFeature);
            // Nothing is saved when the area has no usable geometry, so its stored assignment is
            // left untouched.
            if (GeometryUtils.IsNullOrEmpty(geometryForConnectionPoints) || GeometryUtils.IsEmptyArea(geometryForConnectionPoints))
            {
                return;
            }

            // A disallowed area, or one overlapped by a catchment, gets a null assignment saved
            // instead of a search.
            if (IsAssignmentImpossible())
            {
                // Сохраняем назначение вручную
                SaveAssignmentInSiteAreaFeature(null, SourceFeature);
                return;
            }

            string areaId = (string)GdbUtils.GetRowValue(SourceFeature, SourceElement.Fields.IDField.ESRIIndex);
            He7SiteAreaDescription sourceDescription = m_siteAreaDescriptionFactory.CreateExistingArea(
                SourceFeature,
                areaId,
                geometryForConnectionPoints,
                SourceElement);
            IGeometry selectedRunoffAreaGeometry = SourceGeometrySelector.SelectRunoffAreaRepresentationGeometry(sourceDescription.GeometryForConnectionPoint);
            if (selectedRunoffAreaGeometry == null)
            {
                // Without a representation geometry there is no search and no save, so the feature
                // keeps its current assignment.
                return;
            }

            IGeometry searchRangeBuffer = ((ITopologicalOperator)selectedRunoffAreaGeometry).Buffer(MaxDistance);
            // The filter must be prepared before Search, which uses it to return only points
            // inside the buffer and of a compatible sewer type.
            ConnectionPoints.PrepareSewerTypeCompatibleFilter(searchRangeBuffer);
            using (FOGCursor cursor = ConnectionPoints.Search())
            {
                LocateInletAndAssignByNearest(sourceDescription, selectedRunoffAreaGeometry, cursor);
                // Saved even when the cursor yields no candidate, with whatever the strategy left
                // in the assignment; this happens while the cursor is still open.
                SaveAssignmentInSiteAreaFeature(sourceDescription.Assignment, SourceFeature);
            }
        }

        private void LocateInletAndAssignByNearest(He7SiteAreaDescription sourceDescription, IGeometry sourceRepresentationGeometry, FOGCursor connectionPointFeatureCursor)
        {
            He7SimplifiedConnectionPointDistancesByType distances = new He7SimplifiedConnectionPointDistancesByType();
            IHe7SingleRunoffAreaAssignment sourceAssignment = sourceDescription.Assignment;

            foreach (IFeature connectionPointFeature in connectionPointFeatureCursor.Features)
            {
                CancelValidator.ValidateCanceledOnce();
                string id = ConnectionPointElement.GetRowValue<string>(connectionPointFeature, "ConnectionPointID");
                if (string.IsNullOrEmpty(id))
                {
                    // Points without an ID cannot be referenced by an assignment, so they are not
                    // measured.
                    continue;
                }

                // A missing Type counts as Sanitary when distances are grouped by sewer type.
                HeSewerType pointSewerType = ConnectionPointElement.GetNullableRowValue<HeSewerType>(connectionPointFeature, "Type") ?? HeSewerType.Sanitary;
                IPolyline connectionPointGeometry = (IPolyline)connectionPointFeature.Shape;
                double distance = Measurer.GetDistanceToConnectionPoint(sourceRepresentationGeometry, connectionPointGeometry);
                distances.TryAddDistance(id, pointSewerType, distance);
            }

            m_connectionPointChoiceStrategy.SuggestNewAssignment(distances, sourceAssignment);
        }

        private bool IsAssignmentImpossible()
        {
            if (!SourceDataset.IsAssignmentAllowed(SourceFeature))
            {
                return true;
            }

            // Сохраняем только те подключения, для которых полигоны водосбора и площадные объекты не пересекаются
            return CatchmentIntersectionIndicator.IsRunoffSourceOverlappedByCatchment(SourceDataset, SourceFeature);
        }
    }
}

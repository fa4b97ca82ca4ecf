/*
 * Fills the feature buffer for an edited catchment from its description. It copies extra field
 * values from the parent area, projects the connection-point geometry into the element's spatial
 * reference, and snaps and simplifies it. It then writes the face id, runs the catchment
 * calculation and stores the connection point assignment.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    internal class He7EditedCatchmentsUpdater : EditedRunoffAreasUpdater<FogCatchmentDescription>
    {
        #region Constructors

        public He7EditedCatchmentsUpdater()
        {
            OperationMessage = Resources.MESSAGE_CATCHMENT_STORING_PROGRESS;
        }

        #endregion

        #region Protected Methods

        protected override void UpdateAreaFeatureFields(
            IHe7AssignableDataset areaDataset, IFeatureBuffer areaFeatureBuffer, FogCatchmentDescription areaDescription)
        {
            // Copying comes first, so the id and assignment written afterwards take precedence
            // over any copied values.
            if (areaDescription.ParentArea != null)
            {
                NonStandardValueCopier.CopyNonStandardFieldValues(
                    areaDescription.ParentArea.Row, areaFeatureBuffer);
            }

            var element = areaDataset.Element;

            IGeometry projectedGeometry = GeometryUtils.Project<IGeometry>(
                areaDescription.GeometryForConnectionPoint, element.ESRISpatialReference);

            // The cast requires a polygon; any other geometry type throws here.
            GeometryUtils.SnapPointsWithinTolerance((IPolygon4)projectedGeometry);
            projectedGeometry.Simplify(true);

            areaFeatureBuffer.Shape = projectedGeometry;

            element.SetRowValue(areaFeatureBuffer, element.Fields.FaceIDField.InternalName, areaDescription.ID);

            StoreAssignedCatchmentByThiessenPolygons(element, areaFeatureBuffer, areaDescription);

            areaDataset.SetConnectionPointReferenceToRunoffSource(areaFeatureBuffer, areaDescription.Assignment);
        }

        #endregion

        #region Private Methods

        private void StoreAssignedCatchmentByThiessenPolygons(
            IFogElement catchmentElement, IFeatureBuffer catchmentFeatureBuffer, FogCatchmentDescription catchmentDescription)
        {
            // Runs after the shape and face id are set on the buffer, so the calculation sees the
            // final geometry and id.
            Structure.Catchment.Calculate(catchmentFeatureBuffer, catchmentElement);
        }

        #endregion
    }
}

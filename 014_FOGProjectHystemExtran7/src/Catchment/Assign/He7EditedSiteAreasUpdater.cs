/*
 * Fills the feature buffer for an edited site area from its description, following the catchment
 * updater's steps. Unlike that updater, it sets the projected, snapped and simplified shape before
 * copying the parent's values. When the parent has ModelAreaEnabled true, the parent's ModelArea
 * is scaled to the new piece in proportion to geometric area. The face id, catchment calculation
 * and connection point assignment follow.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    internal class He7EditedSiteAreasUpdater : EditedRunoffAreasUpdater<He7SiteAreaDescription>
    {
        #region Constructors

        public He7EditedSiteAreasUpdater()
        {
            OperationMessage = Resources.MESSAGE_AREA_STORING_PROGRESS;
        }

        #endregion

        #region Protected Methods

        protected override void UpdateAreaFeatureFields(
            IHe7AssignableDataset areaDataset, IFeatureBuffer areaFeatureBuffer, He7SiteAreaDescription areaDescription)
        {
            var element = areaDataset.Element;

            IGeometry projectedGeometry = GeometryUtils.Project<IGeometry>(
                areaDescription.GeometryForConnectionPoint, element.ESRISpatialReference);

            GeometryUtils.SnapPointsWithinTolerance((IPolygon4)projectedGeometry);
            projectedGeometry.Simplify(true);

            areaFeatureBuffer.Shape = projectedGeometry;

            // The shape is already assigned at this point, so the new area read below is that of
            // the simplified geometry.
            if (areaDescription.ParentArea != null)
            {
                NonStandardValueCopier.CopyNonStandardFieldValues(
                    areaDescription.ParentArea.Row, areaFeatureBuffer);

                He7SiteAreaDescription originalArea = areaDescription.ParentArea;
                if (originalArea.Row.GetNullableRowValue<bool>("ModelAreaEnabled") ==
                    true)
                {
                    var originalAreaOfOriginalGeometry = ((IArea)originalArea.Row.Shape).Area;
                    // Parents with a geometric area below 1e-9 are skipped, which avoids dividing
                    // by zero; no scaled ModelArea is written for them.
                    if (originalAreaOfOriginalGeometry >= 1e-9)
                    {
                        // Example: a parent geometric area of 200, a parent ModelArea of 150 and a
                        // new piece area of 50 give 150 / 200 * 50 = 37.5; a null parent ModelArea
                        // gives 0.
                        var newModelArea =
                            originalArea.Row.GetNullableRowValue<double>("ModelArea").GetValueOrDefault() /
                            originalAreaOfOriginalGeometry * ((IArea)areaFeatureBuffer.Shape).Area;
                        // Written after the copy of parent values, so the scaled value replaces
                        // anything copied into this field.
                        element.SetRowValue(areaFeatureBuffer, "ModelArea", newModelArea);
                    }
                }
            }

            element.SetRowValue(areaFeatureBuffer, element.Fields.FaceIDField.InternalName, areaDescription.ID);

            StoreAssignedCatchmentByThiessenPolygons(element, areaFeatureBuffer, areaDescription);

            areaDataset.SetConnectionPointReferenceToRunoffSource(areaFeatureBuffer, areaDescription.Assignment);
        }

        #endregion

        #region Private Methods

        private void StoreAssignedCatchmentByThiessenPolygons(
            IFogElement areaElement, IFeatureBuffer areaFeatureBuffer, He7SiteAreaDescription areaDescription)
        {
            Structure.Catchment.Calculate(areaFeatureBuffer, areaElement);
        }

        #endregion
    }
}

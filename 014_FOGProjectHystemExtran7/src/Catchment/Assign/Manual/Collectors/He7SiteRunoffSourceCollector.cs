/*
 * Describes each site feature for manual assignment with its ID, a shape copy, the
 * independent-assignment flag and the allowed connection range taken from the runoff dataset. Only
 * descriptions of this type that are flagged independent count as independently assignable.
 */
namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual.Collectors {

    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;
    using FOG.Common;
    using FOG.Interfaces;

    internal class He7SiteRunoffSourceCollector : HeSiteRunoffSourceCollector {
        protected override SimplifiedRowNameWithGeometry CreateAreaRowDescription(IFeature feature) {
            string rowName = GdbUtils.GetRowValue(feature, IdField.ESRIIndex) as string;
            bool isIndependentAssignment = RunoffDataset.IsCatchmentIndependentAssignment(feature);
            var hydSourceType = this.RunoffDataset.GetAllowedConnectionsDiapason((IFeatureBuffer)feature);
            return new He7SimplifiedSourceDescriptionForAssignment(feature.OID, rowName) {
                Geometry = feature.ShapeCopy,
                IsIndependentAssignment = isIndependentAssignment,
                SourceType = hydSourceType,
            };
        }

        protected override bool IsIndependentlyAssignableArea(ISimplifiedRowName rowName) {
            // Any other kind of row description yields false.
            return rowName is He7SimplifiedSourceDescriptionForAssignment && ((He7SimplifiedSourceDescriptionForAssignment) rowName).IsIndependentAssignment;
        }
    }
}

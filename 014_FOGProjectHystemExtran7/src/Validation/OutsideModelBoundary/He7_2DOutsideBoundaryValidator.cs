/*
 * Shared base for the 2D boundary checks. Features are compared by intersection with the
 * Boundaries feature class, which must be an IFogDataLayerSet or the cast throws. Meeting the
 * condition is not the error, because ConditionFullfilledMeansError is false.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.Validation.SpatialQuery;

namespace FOG.Project.HystemExtran7.Validation.OutsideModelBoundary
{
    internal abstract class He7_2DOutsideBoundaryValidator : FogSpatialQueryValidator
    {
        protected He7_2DOutsideBoundaryValidator(IFogStructure structure) : base(structure)
        {
        }

        protected override IFeatureClass ComparisonFeatureClass => ((IFogDataLayerSet)Structure["Boundaries"]).ESRIFeatureClass;

        protected override esriSpatialRelEnum SpatialRelation => esriSpatialRelEnum.esriSpatialRelIntersects;

        protected override bool ConditionFullfilledMeansError => false;
    }
}

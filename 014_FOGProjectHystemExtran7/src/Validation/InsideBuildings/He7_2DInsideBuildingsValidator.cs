/*
 * Shared base for the 2D inside-building checks. Features of the element a subclass names are
 * tested for intersection with the Buildings feature class. Because ConditionFullfilledMeansError
 * is true, an intersection counts as an error.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.Validation.SpatialQuery;

namespace FOG.Project.HystemExtran7.Validation.InsideBuildings
{
    internal abstract class He7_2DInsideBuildingsValidator : FogSpatialQueryValidator
    {
        protected He7_2DInsideBuildingsValidator(IFogStructure structure) : base(structure)
        {
        }

        protected override IFeatureClass ComparisonFeatureClass => Structure["Buildings"].ESRIFeatureClass;

        protected override esriSpatialRelEnum SpatialRelation => esriSpatialRelEnum.esriSpatialRelIntersects;

        protected override bool ConditionFullfilledMeansError => true;
    }
}

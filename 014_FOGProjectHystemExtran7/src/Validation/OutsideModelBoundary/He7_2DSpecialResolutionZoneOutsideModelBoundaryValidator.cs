/*
 * Applies the shared 2D boundary check to SpecialResolutionZones features, inheriting the boundary
 * class, intersect relation and error rule from the base.
 */
using FOG.Interfaces;
using FOG.Project.Validation.SpatialQuery;

namespace FOG.Project.HystemExtran7.Validation.OutsideModelBoundary
{
    internal class He7_2DSpecialResolutionZoneOutsideModelBoundaryValidator : He7_2DOutsideBoundaryValidator
    {
        public He7_2DSpecialResolutionZoneOutsideModelBoundaryValidator(IFogStructure structure) : base(structure)
        {
        }

        public override IFogElement ElementValidationLayerIsBasedOn => Structure["SpecialResolutionZones"];
    }
}

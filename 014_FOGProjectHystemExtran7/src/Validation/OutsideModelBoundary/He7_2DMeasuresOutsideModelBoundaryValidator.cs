/*
 * Applies the shared 2D boundary check to Measures features, with no extra where clause of its own
 * on top of the inherited settings.
 */
using FOG.Interfaces;
using FOG.Project.Validation.SpatialQuery;

namespace FOG.Project.HystemExtran7.Validation.OutsideModelBoundary
{
    internal class He7_2DMeasuresOutsideModelBoundaryValidator : He7_2DOutsideBoundaryValidator
    {
        public He7_2DMeasuresOutsideModelBoundaryValidator(IFogStructure structure) : base(structure)
        {
        }

        public override IFogElement ElementValidationLayerIsBasedOn => Structure["Measures"];
    }
}

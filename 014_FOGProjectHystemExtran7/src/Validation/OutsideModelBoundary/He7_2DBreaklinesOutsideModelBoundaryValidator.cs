/*
 * Applies the shared 2D boundary check to Breaklines features, inheriting the boundary class,
 * intersect relation and error rule from He7_2DOutsideBoundaryValidator.
 */
using FOG.Interfaces;
using FOG.Project.Validation.SpatialQuery;

namespace FOG.Project.HystemExtran7.Validation.OutsideModelBoundary
{
    internal class He7_2DBreaklinesOutsideModelBoundaryValidator : He7_2DOutsideBoundaryValidator
    {
        public He7_2DBreaklinesOutsideModelBoundaryValidator(IFogStructure structure)
            : base(structure)
        {
        }

        public override IFogElement ElementValidationLayerIsBasedOn => Structure["Breaklines"];
    }
}

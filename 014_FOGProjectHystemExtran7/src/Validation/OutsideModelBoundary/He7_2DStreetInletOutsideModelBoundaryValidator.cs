/*
 * Applies the shared 2D boundary check to Inlets features, with no where clause of its own.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Validation.OutsideModelBoundary
{
    internal class He7_2DStreetInletOutsideModelBoundaryValidator : He7_2DOutsideBoundaryValidator
    {
        public He7_2DStreetInletOutsideModelBoundaryValidator(IFogStructure structure)
            : base(structure)
        {
        }

        public override IFogElement ElementValidationLayerIsBasedOn => Structure["Inlets"];
    }
}

/*
 * Applies the shared 2D boundary check to Buildings features, without the RunoffGeneration2D
 * filter that the area checks add.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Validation.OutsideModelBoundary
{
    internal class He7_2D_2DBuildingOutsideModelBoundaryValidator : He7_2DOutsideBoundaryValidator
    {
        public He7_2D_2DBuildingOutsideModelBoundaryValidator(IFogStructure structure) : base(structure)
        {
        }

        public override IFogElement ElementValidationLayerIsBasedOn => Structure["Buildings"];
    }
}

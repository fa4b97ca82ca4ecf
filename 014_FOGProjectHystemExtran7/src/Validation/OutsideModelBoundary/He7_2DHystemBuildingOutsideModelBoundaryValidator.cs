/*
 * Runs the area boundary check on Building features, testing those whose RunoffGeneration2D is not
 * 0 against the boundaries.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Validation.OutsideModelBoundary
{
    internal class He7_2DHystemBuildingOutsideModelBoundaryValidator : He7_2DHystemAreaOutsideModelBoundaryValidator
    {
        public He7_2DHystemBuildingOutsideModelBoundaryValidator(IFogStructure structure) : base(structure)
        {
        }

        public override IFogElement ElementValidationLayerIsBasedOn => Structure["Building"];
    }
}

/*
 * Runs the shared inside-building check against the Inlets element. Unlike the coupling-manhole
 * variant, it adds no where clause of its own.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Validation.InsideBuildings
{
    internal class He7_2DInletInsideBuildingValidator : He7_2DInsideBuildingsValidator
    {
        public He7_2DInletInsideBuildingValidator(IFogStructure structure) : base(structure)
        {
        }

        public override IFogElement ElementValidationLayerIsBasedOn => Structure["Inlets"];
    }
}

/*
 * Flags 2D-coupled manholes that intersect a building. It bases the shared spatial check on the
 * Manhole element and narrows it, through the where clause, to rows whose Coupling2D is not 0.
 */
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Validation.InsideBuildings
{
    internal class He7_2DCouplingManholeInsideBuildingValidator : He7_2DInsideBuildingsValidator
    {
        public He7_2DCouplingManholeInsideBuildingValidator(IFogStructure structure) : base(structure)
        {
        }

        public override IFogElement ElementValidationLayerIsBasedOn => Structure["Manhole"];

        protected override string WhereClause => FogQueryConstructor.FieldIsNotEqual(ElementValidationLayerIsBasedOn, "Coupling2D", 0);
    }
}

/*
 * Applies the shared 2D boundary check to Manhole features. The WhereClause override narrows it to
 * manholes whose Coupling2D field is not 0.
 */
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Validation.SpatialQuery;

namespace FOG.Project.HystemExtran7.Validation.OutsideModelBoundary
{
    internal class He7_2DCouplingManholeOutsideBoundaryArea : He7_2DOutsideBoundaryValidator
    {
        public He7_2DCouplingManholeOutsideBoundaryArea(IFogStructure structure) : base(structure)
        {
        }

        public override IFogElement ElementValidationLayerIsBasedOn => Structure["Manhole"];

        protected override string WhereClause => FogQueryConstructor.FieldIsNotEqual(ElementValidationLayerIsBasedOn, "Coupling2D", 0);
    }
}

/*
 * Base for the area boundary checks. Its WhereClause keeps features whose RunoffGeneration2D is
 * not 0, and each subclass names the element to test.
 */
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Validation.SpatialQuery;

namespace FOG.Project.HystemExtran7.Validation.OutsideModelBoundary
{
    internal abstract class He7_2DHystemAreaOutsideModelBoundaryValidator : He7_2DOutsideBoundaryValidator
    {
        protected He7_2DHystemAreaOutsideModelBoundaryValidator(IFogStructure structure) : base(structure)
        {
        }

        protected override string WhereClause => FogQueryConstructor.FieldIsNotEqual(ElementValidationLayerIsBasedOn, "RunoffGeneration2D", 0);
    }
}

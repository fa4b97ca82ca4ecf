/*
 * Checks that a Building's Runoff2DToBuilding value names an existing row of the "Buildings"
 * element by matching its Name field. A missing match gives a critical result. Any other property
 * passes without a query.
 */
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Validation;

namespace FOG.Project.HystemExtran7.Validation.Inlet
{
    /// <summary>
    /// Validates whether value of the field
    /// Runoff2DToBuilding is an existing name of a building.
    /// </summary>
    class Building2DAssignedToBuildingMustExistValidator : FogObjectValidator
    {
        public Building2DAssignedToBuildingMustExistValidator(IFogProject project) : base(project) { }

        protected override void Init()
        {
            // The check is declared for the "Building" element, but the lookup below searches the
            // "Buildings" element.
            DeclareCanValidate("Building", "Runoff2DToBuilding");
            base.Init();
        }

        public override IFogValidationResult Validate(IFogObject sender, string propertyName, object value, IFOGValuesDictionary additionalValues)
        {
            if (propertyName != "Runoff2DToBuilding")
                return null;

            IFogElement buildingsElement = Structure["Buildings"];
            // The value is matched as text against the Name field.
            string whereClause = FogQueryConstructor.FieldEquals(buildingsElement, "Name", value.ToString());
            ESRI.ArcGIS.Geodatabase.IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);

            using (var cursor = FOGCursor.MakeSearchCursor(buildingsElement, queryFilter, true))
            {
                // Only whether a row exists matters; the matched row's fields are never read.
                if (!cursor.GetNext())
                {
                    return new FOGValidationResult(
                        Properties.Resources.WARNING_2D_BUILDING_DOES_NOT_EXIST, false,
                        FogValidationResultTypes.Critical, propertyName, value, sender);
                }
            }
            return null;
        }
    }
}

/*
 * Checks an inlet's ManholeConnection against Manhole rows matched by ManholeID. The manhole must
 * exist, must be enabled for 2D coupling and must not be an outlet, and these are checked in that
 * order, each failure giving its own critical result. Only the first matching row is inspected,
 * and any other property passes.
 */
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Validation;

namespace FOG.Project.HystemExtran7.Validation.Inlet
{
    /// <summary>
    /// Validates whether value of the field
    /// ManholeConnection is an existing one and is coupling or not.
    /// </summary>
    class ManholeDoesNotExistOrIsNotCouplingValidator : FogObjectValidator
    {
        public ManholeDoesNotExistOrIsNotCouplingValidator(IFogProject project) : base(project) { }

        protected override void Init()
        {
            DeclareCanValidate("Inlets", "ManholeConnection");
            base.Init();
        }

        public override IFogValidationResult Validate(IFogObject sender, string propertyName, object value, IFOGValuesDictionary additionalValues)
        {
            if (propertyName != "ManholeConnection")
                return null;

            IFogElement manholeElement = Structure["Manhole"];
            string whereClause = FogQueryConstructor.FieldEquals(manholeElement, "ManholeID", value.ToString());
            // The query fetches only the Coupling2D and Outlet fields, which are the only ones
            // read below.
            ESRI.ArcGIS.Geodatabase.IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(FOGCursor.MakeFieldsList(manholeElement, false, true, new string[] {"Coupling2D", "Outlet"}), whereClause);

            using (var cursor = FOGCursor.MakeSearchCursor(manholeElement, queryFilter, true))
            {
                if (!cursor.GetNext())
                {
                    return new FOGValidationResult(
                        Properties.Resources.WARNING_MANHOLE_DOES_NOT_EXIST, false,
                        FogValidationResultTypes.Critical, propertyName, value, sender);
                }

                else
                {
                    // A null Coupling2D counts as false, so a manhole with no value is reported as
                    // not coupling-enabled.
                    if (!manholeElement.GetNullableRowValue<bool>((ESRI.ArcGIS.Geodatabase.IRowBuffer)cursor.CurrentRow, "Coupling2D").GetValueOrDefault())
                    {
                        return new FOGValidationResult(
                        Properties.Resources.WARNING_MANHOLE_NOT_COUPLING_ENABLED, false,
                        FogValidationResultTypes.Critical, propertyName, value, sender);
                    }
                    
                    else if (manholeElement.GetNullableRowValue<bool>((ESRI.ArcGIS.Geodatabase.IRowBuffer)cursor.CurrentRow, "Outlet").GetValueOrDefault())
                    {
                        // A null Outlet counts as false and passes. This is reached only for
                        // manholes that are coupling-enabled.
                        return new FOGValidationResult(
                        Properties.Resources.WARNING_COUPLING_NODE_IS_OUTLET, false,
                        FogValidationResultTypes.Critical, propertyName, value, sender);
                    }                    
                }
            }
            // A null result means the connection is accepted.
            return null;
        }
    }
}

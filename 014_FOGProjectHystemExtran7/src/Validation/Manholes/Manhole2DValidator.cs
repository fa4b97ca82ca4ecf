/*
 * Keeps a manhole's 2D coupling consistent with its other attributes. A coupled manhole must not
 * be pressure tight and must not have the planning state Fictitious, OutOfService or Filled. It
 * also needs a surface area above zero, a QmaxToSewer of zero or more, and a ManholeID without
 * whitespace. Turning Coupling2D on checks all of these against the stored values. Editing any
 * other field checks only that field's rule, and only when Coupling2D is already set. Every breach
 * is returned as a critical result. IsOutlet is a separate lookup of the Outlet table by OutletID.
 */
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Validation;

namespace FOG.Project.HystemExtran7.Validation.Manholes
{
    /// <summary>
    /// Validates 2d coupling related variables.
    /// </summary>
    /// <seealso cref="FOG.Project.Validation.FogObjectValidator" />
    internal class Manhole2DValidator: FogObjectValidator
    {
        public Manhole2DValidator(IFogProject project) : base(project)
        {
            DeclareCanValidate("Manhole",
                "Coupling2D",
                "PressureTight",
                "Outlet",
                "PlanningState",
                "QmaxToSewer",
                "SurfaceArea",
                "ManholeID");
            Init();
        }

        /// <inheritdoc />
        public override IFogValidationResult Validate(IFogObject sender, string propertyName, object value, IFOGValuesDictionary additionalValues)
        {
            // With no sender there are no other fields to read, so nothing is reported.
            if (sender == null)
            {
                return null;
            }
            if (propertyName == "Coupling2D")
            {
                // Switching Coupling2D off needs no check, because each rule only restricts
                // coupled manholes.
                if (value.ToBoolean(false))
                {
                    // The rules are tested in a fixed order and only the first breach is returned.
                    // For example, Coupling2D set on a manhole with PlanningState Filled and
                    // SurfaceArea -2 reports only the planning-state error.
                    if (sender.GetValue("PressureTight").ToBoolean(false))
                    {
                        return new FOGValidationResult(Resources.ERROR_PRESSURE_TIGHT_MANHOLE_MAY_NOT_BE_COUPLING_ENABLED,
                            false, FogValidationResultTypes.Critical, propertyName, value, sender);
                    }

                    int planningState = sender.GetValue("PlanningState").ToInteger(0);
                    if (planningState == (int)PlanningState.Fictitious ||
                        planningState == (int)PlanningState.OutOfService ||
                        planningState == (int)PlanningState.Filled)
                    {
                        return new FOGValidationResult(Resources.ERROR_FICTICIOUS_OUTOFSERVICE_OR_FILLED_MANHOLE_MAY_NOT_BE_USED_FOR_2D_COUPLING,
                            false, FogValidationResultTypes.Critical, propertyName, value, sender);
                    }

                    var inflow = sender.GetValue("QmaxToSewer").ToDouble(0);
                    // The fallbacks, 1 for SurfaceArea and 0 for QmaxToSewer, both pass their
                    // checks. Where a fallback applies, nothing is reported.
                    var area = sender.GetValue("SurfaceArea").ToDouble(1);
                    if (area <= 0)
                    {
                        return new FOGValidationResult(Resources.SURFACE_AREA_MUST_BE_POSITIVE, false, FogValidationResultTypes.Critical, propertyName, value, sender);
                    }

                    if (inflow < 0)
                    {
                        return new FOGValidationResult(Resources.INFLOW_CAPACITY_MUST_BE_POSITIVE_OR_ZERO, false, FogValidationResultTypes.Critical, propertyName, value, sender);
                    }

                    var name = sender.GetValue<string>("ManholeID");
                    // A null ID passes. An ID such as "MH 12" fails because of its space, and so
                    // would one containing a tab.
                    if (name != null && name.Any(char.IsWhiteSpace))
                    {
                        return new FOGValidationResult(Resources.ERROR_NAME_OF_2D_COUPLING_ELEMENT_MUST_NOT_CONTAIN_SPACES, false, FogValidationResultTypes.Critical, propertyName, value, sender);
                    }
                }
            }
            else if (propertyName == "PressureTight")
            {
                // Mirrors the first Coupling2D rule from the other side, so the conflict is caught
                // whichever of the two fields is set last.
                if (value.ToBoolean(false) && sender.GetValue("Coupling2D").ToBoolean(false))
                {

                    return new FOGValidationResult(Resources.ERROR_COUPLING_MANHOLE_MAY_NOT_BE_PRESSURE_TIGHT, false, FogValidationResultTypes.Critical, propertyName, value, sender);
                }
            }
            else if (propertyName == "PlanningState")
            {
                int planningState = value.ToInteger(0);
                // Uses the same three planning states as the Coupling2D branch, but tests them
                // against the new value instead of the stored one.
                if ((planningState == (int)PlanningState.Fictitious || planningState == (int)PlanningState.OutOfService || planningState == (int)PlanningState.Filled) && sender.GetValue("Coupling2D").ToBoolean(false))
                {
                    return new FOGValidationResult(Resources.ERROR_COUPLING_MANHOLES_MAY_NOT_BE_FICTICOUS_OUTOFSERVICE_OR_FILLED,
                        false, FogValidationResultTypes.Critical, propertyName, value, sender);
                }
            }
            else if (propertyName == "QmaxToSewer")
            {
                if (sender.GetValue("Coupling2D").ToBoolean(false) &&
                    value.ToDouble(0) < 0)
                {
                    return new FOGValidationResult(Resources.INFLOW_CAPACITY_MUST_BE_POSITIVE_OR_ZERO, false, FogValidationResultTypes.Critical, propertyName, value, sender);
                }
            }
            else if (propertyName == "SurfaceArea")
            {
                // Zero is rejected here but allowed for QmaxToSewer: the area must be above zero,
                // while inflow only has to be non-negative.
                if (sender.GetValue("Coupling2D").ToBoolean(false) &&
                    value.ToDouble(1) <= 0)
                {
                   return new FOGValidationResult(Resources.SURFACE_AREA_MUST_BE_POSITIVE, false, FogValidationResultTypes.Critical, propertyName, value, sender);
                }
            }
            else if (propertyName == "ManholeID")
            {
                if (sender.GetValue("Coupling2D").ToBoolean(false) &&
                    value != null && ((string)value).Any(char.IsWhiteSpace))
                {
                    return new FOGValidationResult(Resources.ERROR_NAME_OF_2D_COUPLING_ELEMENT_MUST_NOT_CONTAIN_SPACES, false, FogValidationResultTypes.Critical, propertyName, value, sender);
                }
            }

            return null;
        }

        /// <summary>
        /// Builds the where clause OutletID = name on the Outlet element and fetches only that
        /// field. Returns true as soon as the cursor yields one row. The using block disposes the
        /// cursor on both paths.
        /// </summary>
        public bool IsOutlet(string name)
        {
            IFogElement outlet = Structure["Outlet"];

            string where = FogQueryConstructor.FieldEquals(outlet, "OutletID", name);
            IQueryFilter query = GdbUtils.CreateQueryFilter(FOGCursor.MakeFieldsList(outlet, false, true, "OutletID"), where);
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(outlet, query, true))
            {
                if (cursor.GetNext())
                {
                    return true;
                }
            }

            return false;
        }
    }
}

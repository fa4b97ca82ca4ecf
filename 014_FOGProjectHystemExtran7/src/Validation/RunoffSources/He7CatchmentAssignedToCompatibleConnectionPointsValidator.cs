/*
 * Warns when a catchment's StormInletID or StormwaterTreatmentID points at something unusable. A
 * non-empty storm inlet ID goes through the inherited sewer-type lookup. An unknown ID, or a type
 * other than Storm or Combined, gives a warning. A non-empty treatment name must exist in the
 * StormwaterTreatment element. Otherwise the call falls through to the base Validate.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExtensionMethods;
using FOG.Project.Validation;

namespace FOG.Project.HystemExtran7.Validation.RunoffSources
{
    internal class He7CatchmentAssignedToCompatibleConnectionPointsValidator : He7BaseCompatibleConnectionPointValidator
    {
        public He7CatchmentAssignedToCompatibleConnectionPointsValidator(IFogProject project) : base(project)
        {
        }

        protected override void Init()
        {
            base.Init();

            // Registers only the Catchment element and these two properties.
            DeclareCanValidate("Catchment", "StormInletID", "StormwaterTreatmentID");
        }

        public override IFogValidationResult Validate(IFogObject sender, string propertyName, object value,
                                                      IFOGValuesDictionary additionalValues)
        {
            if (propertyName == "StormInletID")
            {
                string connectionPointId = (string)value;
                // A null or empty ID is not checked, so an unassigned inlet gives no warning.
                if (!string.IsNullOrEmpty(connectionPointId))
                {
                    var connectionPointSewerType = TryGetConnectionPointSewerType(connectionPointId);
                    // Null means the finder found no type for this ID, and this is reported as an
                    // invalid connection-point name.
                    if (connectionPointSewerType == null)
                    {
                        return new FOGValidationResult(
                            Properties.Resources.WARNING_ASSIGNED_CONNECTION_POINT_NAME_IS_INVALID, false,
                            FogValidationResultTypes.Warning, propertyName, value, sender);
                    }
                    // Only storm and combined connection points can take catchment runoff, so
                    // every other type gets the sanitary warning.
                    if (connectionPointSewerType != HeSewerType.Storm && connectionPointSewerType != HeSewerType.Combined)
                    {
                        return new FOGValidationResult(Properties.Resources.WARNING_CONNECTION_POINT_IS_SANITARY,
                                                       false,
                                                       FogValidationResultTypes.Warning, propertyName, value, sender);
                    }
                }
            }

            if (propertyName == "StormwaterTreatmentID")
            {
                string stormwaterTreatmentName = (string) value;
                // The existence lookup runs only for a non-empty name, because the && stops at the
                // first false test.
                if (!string.IsNullOrEmpty(stormwaterTreatmentName) &&
                    !StormwaterTreatmentExists(stormwaterTreatmentName))
                {
                    return new FOGValidationResult(Properties.Resources.STORMWATER_TREATMENT_DOES_NOT_EXIST, false,
                                                   FogValidationResultTypes.Warning, propertyName, value, sender);
                }
            }

            // Reached only when neither property check produced a warning.
            return base.Validate(sender, propertyName, value, additionalValues);
        }

        private bool StormwaterTreatmentExists(string name)
        {
            return Structure["StormwaterTreatment"].ItemExists(name);
        }
    }
}

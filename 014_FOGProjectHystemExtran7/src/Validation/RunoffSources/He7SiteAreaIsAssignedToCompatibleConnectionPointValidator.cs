/*
 * Shared check for area elements that drain to a storm inlet and may reference a stormwater
 * treatment. Subclasses supply only ElementName, which Init uses to register that element's
 * StormInletID and StormwaterTreatmentID properties. Validate warns when the storm inlet is
 * unknown or is neither storm nor combined. It also warns when a named stormwater treatment does
 * not exist. Other cases fall through to the base validation.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExtensionMethods;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Validation.RunoffSources
{
    internal abstract class He7SiteAreaIsAssignedToCompatibleConnectionPointValidator : He7BaseCompatibleConnectionPointValidator
    {
        /// <summary>
        /// This is the element whose properties this validator handles, and Init reads it when
        /// declaring the validated properties.
        /// </summary>
        protected abstract string ElementName { get; }

        protected He7SiteAreaIsAssignedToCompatibleConnectionPointValidator(IFogProject project)
            : base(project)
        {
        }

        protected override void Init()
        {
            base.Init();
            DeclareCanValidate(ElementName, "StormInletID", "StormwaterTreatmentID");
        }

        public override IFogValidationResult Validate(IFogObject sender, string propertyName, object value,
            IFOGValuesDictionary additionalValues)
        {
            if (propertyName == "StormInletID")
            {
                var inletId = (string)value;
                if (!string.IsNullOrEmpty(inletId))
                {
                    var connectionPointType = TryGetConnectionPointSewerType(inletId);

                    if (!connectionPointType.HasValue)
                    {
                        return new FOGValidationResult(Resources.WARNING_ASSIGNED_CONNECTION_POINT_NAME_IS_INVALID, false,
                            FogValidationResultTypes.Warning, propertyName, value, sender);
                    }

                    // This is the inverse of the sanitary catchment rule, so a Sanitary point
                    // returns the sanitary warning.
                    if (connectionPointType is not (HeSewerType.Storm or HeSewerType.Combined))
                    {
                        return new FOGValidationResult(Resources.WARNING_CONNECTION_POINT_IS_SANITARY, false,
                            FogValidationResultTypes.Warning, propertyName, value, sender);
                    }
                }
            }

            if (propertyName == "StormwaterTreatmentID")
            {
                var stormwaterTreatmentId = (string)value;
                // An empty ID means no treatment is assigned, and it is accepted.
                if (!string.IsNullOrEmpty(stormwaterTreatmentId) && !StormwaterTreatmentExists(stormwaterTreatmentId))
                {
                    return new FOGValidationResult(Resources.STORMWATER_TREATMENT_DOES_NOT_EXIST, false,
                        FogValidationResultTypes.Warning, propertyName, value, sender);
                }
            }

            return base.Validate(sender, propertyName, value, additionalValues);
        }

        private bool StormwaterTreatmentExists(string name)
        {
            // Looks the name up among the StormwaterTreatment items.
            return Structure["StormwaterTreatment"].ItemExists(name);
        }
    }
}

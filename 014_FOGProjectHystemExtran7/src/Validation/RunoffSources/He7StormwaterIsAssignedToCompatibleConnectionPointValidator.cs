/*
 * Applies the storm inlet rule to stormwater treatment objects. When InletID changes, a connection
 * point that is unknown, or that is neither storm nor combined, gives a warning. An empty ID
 * passes, and other properties go to the base validation.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Validation.RunoffSources
{
    internal class He7StormwaterIsAssignedToCompatibleConnectionPointValidator : He7BaseCompatibleConnectionPointValidator
    {
        public He7StormwaterIsAssignedToCompatibleConnectionPointValidator(IFogProject project)
            : base(project)
        {
        }

        /// <summary>
        /// Fixed element name, used only by Init to register the InletID property.
        /// </summary>
        private string ElementName => "StormwaterTreatment";

        protected override void Init()
        {
            base.Init();
            DeclareCanValidate(ElementName, "InletID");
        }

        public override IFogValidationResult Validate(IFogObject sender, string propertyName, object value,
            IFOGValuesDictionary additionalValues)
        {
            if (propertyName == "InletID")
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

                    // This is the same rule as for site areas, so a Sanitary point returns the
                    // sanitary warning.
                    if (connectionPointType is not (HeSewerType.Storm or HeSewerType.Combined))
                    {
                        return new FOGValidationResult(Resources.WARNING_CONNECTION_POINT_IS_SANITARY, false,
                            FogValidationResultTypes.Warning, propertyName, value, sender);
                    }
                }
            }

            return base.Validate(sender, propertyName, value, additionalValues);
        }
    }
}

/*
 * Warns when a sanitary catchment's InletID names a connection point that is unknown or cannot
 * take sanitary flow. Only changes to InletID are checked. An empty ID passes, and every other
 * case goes to the base validation.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Validation.RunoffSources
{
    internal class He7SanitaryCatchmentAssignedToCompatibleConnectionPointValidator : He7BaseCompatibleConnectionPointValidator
    {
        public He7SanitaryCatchmentAssignedToCompatibleConnectionPointValidator(IFogProject project)
            : base(project)
        {
        }

        protected override void Init()
        {
            base.Init();
            DeclareCanValidate("SanitaryCatchment", "InletID");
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

                    // A null lookup result means the name matches no connection point.
                    if (!connectionPointType.HasValue)
                    {
                        return new FOGValidationResult(Resources.WARNING_ASSIGNED_CONNECTION_POINT_NAME_IS_INVALID, false,
                            FogValidationResultTypes.Warning, propertyName, value, sender);
                    }

                    // Sanitary and Combined points pass; for example, a Storm point returns the
                    // storm warning.
                    if (connectionPointType is not (HeSewerType.Sanitary or HeSewerType.Combined))
                    {
                        return new FOGValidationResult(Resources.WARNING_CONNECTION_POINT_IS_STORM, false,
                            FogValidationResultTypes.Warning, propertyName, value, sender);
                    }
                }
            }

            return base.Validate(sender, propertyName, value, additionalValues);
        }
    }
}

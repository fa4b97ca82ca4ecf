/*
 * Warns when a point source is linked to a connection point whose sewer type cannot take its flow.
 * The sewage type is mapped to a runoff type: FreshWater becomes storm and anything else becomes
 * sanitary. IsRunoffSourceTypeIncompatibleWithConnectionPoint compares that runoff type with the
 * connection point type looked up by TryGetConnectionPointSewerType. A change to either SewageType
 * or InletID triggers the check, and the other value is read from the object. When no warning
 * applies, the base validation runs.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Validation.RunoffSources
{
    internal class He7PointSourceIsAssignedToCompatibleConnectionPointValidator : He7BaseCompatibleConnectionPointValidator
    {
        public He7PointSourceIsAssignedToCompatibleConnectionPointValidator(IFogProject project)
            : base(project)
        {
        }

        protected override void Init()
        {
            base.Init();
            DeclareCanValidate("PointSource", "SewageType", "InletID");
        }

        public override IFogValidationResult Validate(IFogObject sender, string propertyName, object value,
            IFOGValuesDictionary additionalValues)
        {
            if (propertyName == "SewageType")
            {
                // A null sewage type is treated as Domestic, so it maps to sanitary.
                var sourceType = ((He7PointSourceSewageType?)value ?? He7PointSourceSewageType.Domestic) == He7PointSourceSewageType.FreshWater
                    ? He7PointRunoffSourceType.Storm
                    : He7PointRunoffSourceType.Sanitary;
                var inletId = (string)sender.GetValue("InletID");
                // With no inlet assigned there is nothing to compare.
                if (!string.IsNullOrEmpty(inletId))
                {
                    var connectionPointType = TryGetConnectionPointSewerType(inletId);
                    // Unlike the InletID branch, an inlet that cannot be resolved gives no warning
                    // here; only a known and incompatible type does.
                    if (connectionPointType.HasValue && IsRunoffSourceTypeIncompatibleWithConnectionPoint(sourceType, connectionPointType))
                    {
                        return new FOGValidationResult(Resources.WARNING_ASSIGNED_CONNECTION_POINT_TYPE_IS_INCOMPATIBLE_TO_POINT_SOURCE_TYPE, false,
                            FogValidationResultTypes.Warning, propertyName, value, sender);
                    }
                }
            }
            else if (propertyName == "InletID")
            {
                var inletId = (string)value;
                if (!string.IsNullOrEmpty(inletId))
                {
                    var sewageType = (He7PointSourceSewageType?)sender.GetValue("SewageType") ?? He7PointSourceSewageType.Domestic;
                    var sourceType = sewageType == He7PointSourceSewageType.FreshWater
                        ? He7PointRunoffSourceType.Storm
                        : He7PointRunoffSourceType.Sanitary;
                    var connectionPointType = TryGetConnectionPointSewerType(inletId);
                    // An inlet ID that resolves to no sewer type is reported as an invalid
                    // connection point name, before the type check runs.
                    if (!connectionPointType.HasValue)
                    {
                        return new FOGValidationResult(Resources.WARNING_ASSIGNED_CONNECTION_POINT_NAME_IS_INVALID, false,
                            FogValidationResultTypes.Warning, propertyName, value, sender);
                    }

                    if (IsRunoffSourceTypeIncompatibleWithConnectionPoint(sourceType, connectionPointType))
                    {
                        return new FOGValidationResult(Resources.WARNING_ASSIGNED_CONNECTION_POINT_TYPE_IS_INCOMPATIBLE_TO_POINT_SOURCE_TYPE, false,
                            FogValidationResultTypes.Warning, propertyName, value, sender);
                    }
                }
            }

            return base.Validate(sender, propertyName, value, additionalValues);
        }

        private bool IsRunoffSourceTypeIncompatibleWithConnectionPoint(He7PointRunoffSourceType sourceType,
            HeSewerType? connectionPointType)
        {
            // && binds tighter than ||, so this reads as two separate cases, and Combined accepts
            // both runoff types. Example: Sanitary with Storm gives true, and Storm with Combined
            // gives false. A null connection point type counts as incompatible.
            return
                sourceType == He7PointRunoffSourceType.Sanitary &&
                connectionPointType is not (HeSewerType.Combined or HeSewerType.Sanitary) ||
                sourceType == He7PointRunoffSourceType.Storm &&
                connectionPointType is not (HeSewerType.Combined or HeSewerType.Storm);
        }
    }
}

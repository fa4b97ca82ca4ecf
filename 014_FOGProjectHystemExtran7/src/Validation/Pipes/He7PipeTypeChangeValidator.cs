using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Validation;

namespace FOG.Project.HystemExtran7.Validation.Pipes
{
    /// <summary>
    /// Сообщение об ошибке в ситуации, когда:
    /// 
    /// В проекте присутствует связь расчетной площадки и GP (расчетная площадка присоединяется к существующему коллектору), которая
    /// является не объединенной, то есть, она либо сточная, либо дождевая. При этом, если изменить тип трубы, к которой
    /// присоединена эта расчетная площадка, например, на дренажную, то связь расчетной площадки и GP не будет являться
    /// корректной, поскольку, чтобы она стала снова корректной, необходимо изменить тип расчетной площадки на сточную или
    /// дождевую (по положительной или отрицательной разности), иначе будет выдано сообщение об ошибке.
    /// </summary>
    internal sealed class He7PipeTypeChangeValidator : FogCrossObjectGroupValidator
    {
        public He7PipeTypeChangeValidator(IFogProject project)
            : base(project)
        {
        }

        protected override void Init()
        {
            base.Init();
            DeclareCanValidate("Pipe", "Type");
        }

        /// <summary>
        /// Checks only real changes to the pipe type, and only for pipes already loaded as
        /// connection points, so that areas assigned to them are rechecked against the new type.
        /// </summary>
        public override IFogValidationResult ValidateObject(IFogObject sender, string propertyName, object value)
        {
            if (!CommonUtils.AreObjectsEqual(value, sender.GetStoredValue(propertyName)) &&
                Structure["ConnectionPoint"].FogObjectGroup.FindObjectAmongAlreadyRequested(sender.ID) != null)
            {
                // An unparsable or null new type falls back to Combined, which is never reported.
                var currentPipeType = FogValuesConverter.ToEnum(value, HeSewerType.Combined);
                if (HasIncompatibleAssignedArea(sender.ID, currentPipeType))
                {
                    return new FOGValidationResult(Resources.WARNING_PIPE_TYPE_IS_CHANGED, false,
                        FogValidationResultTypes.Warning, propertyName, value, sender);
                }
            }

            return base.ValidateObject(sender, propertyName, value);
        }

        private bool HasIncompatibleAssignedArea(string connectionPointId, HeSewerType connectionPointType)
        {
            // Combined pipes accept every area, so no lookup is needed.
            if (connectionPointType == HeSewerType.Combined)
            {
                return false;
            }

            // An Undefined type is always reported, even when no area is assigned.
            if (connectionPointType == HeSewerType.Undefined)
            {
                return true;
            }

            foreach (var assignableType in Structure.GetAssignableElements())
            {
                var dataset = (IHe7AssignableDataset)Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(assignableType);
                var query = dataset.CreateAllConnectedToConnectionPointsQuery(new[] { connectionPointId });
                using var cursor = FOGCursor.MakeSearchCursor(dataset.Element.ESRIFeatureClass, query, true);
                foreach (var feature in cursor.Features)
                {
                    var allowedType = dataset.GetAllowedConnectionsDiapason((IFeatureBuffer)feature);
                    // Areas that allow Combined fit any pipe; otherwise the area's allowed type
                    // must equal the pipe type. For example, a storm-only area on a pipe changed
                    // to sanitary is reported.
                    if (allowedType != HeSewerType.Combined && allowedType != connectionPointType)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}

/*
 * Rejects a ModelAreaInHectares value below 0.0001 hectares for each of the five site-area
 * elements registered in Init and reports it as critical. Any other property, or a large enough
 * area, returns null, which means no problem was found.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Validation;

namespace FOG.Project.HystemExtran7.Validation.SiteArea
{
    internal class He7ModelAreaSizeValidator : FogObjectValidator
    {
        /// <summary>
        /// 0.0001 ha equals 1 m² (1 ha = 10,000 m²), which is the limit the error message refers
        /// to.
        /// </summary>
        private const double MINIMUM_SIZE_HECTARES = 0.0001;

        public He7ModelAreaSizeValidator(IFogProject project) : base(project) { }

        protected override void Init()
        {
            base.Init();

            DeclareCanValidate("VirtualArea", "ModelAreaInHectares");
            DeclareCanValidate("Building", "ModelAreaInHectares");
            DeclareCanValidate("Road", "ModelAreaInHectares");
            DeclareCanValidate("Green", "ModelAreaInHectares");
            DeclareCanValidate("Water", "ModelAreaInHectares");
        }

        public override IFogValidationResult Validate(IFogObject sender, string propertyName, object value,
                                                              IFOGValuesDictionary additionalValues)
        {
            // The comparison is strict: 0.00005 ha (0.5 m²) fails, while exactly 0.0001 ha passes.
            if (propertyName == "ModelAreaInHectares" && (FogValuesConverter.ToDouble(value)) < MINIMUM_SIZE_HECTARES)
            {
                return new FOGValidationResult(Properties.Resources.MODEL_AREA_MUST_BE_GREATER_OR_EQUAL_TO_1_SQM, false,
                                               FogValidationResultTypes.Critical, propertyName, value, sender);
            }
            return null;
        }
    }
}

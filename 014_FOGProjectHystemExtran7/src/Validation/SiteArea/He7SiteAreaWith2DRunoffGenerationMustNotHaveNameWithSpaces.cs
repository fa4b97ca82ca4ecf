/*
 * Flags a Building, Road, Green or Water area whose 2D runoff generation is on and whose name
 * contains whitespace. Validate starts from the object's stored flag and its ID. The property
 * being edited is then replaced with its incoming value. Because of this, switching the flag on
 * and renaming the area are both checked against the current value of the other field.
 */
using System.Linq;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Validation;

namespace FOG.Project.HystemExtran7.Validation.SiteArea
{
    internal class He7SiteAreaWith2DRunoffGenerationMustNotHaveNameWithSpaces : FogObjectValidator
    {
        public He7SiteAreaWith2DRunoffGenerationMustNotHaveNameWithSpaces(IFogProject project) : base(project)
        {
        }

        protected override void Init()
        {
            base.Init();

            DeclareCanValidate("Building", new[] { "Name", "RunoffGeneration2D" });
            DeclareCanValidate("Road", new[] { "Name", "RunoffGeneration2D" });
            DeclareCanValidate("Green", new[] { "Name", "RunoffGeneration2D" });
            DeclareCanValidate("Water", new[] { "Name", "RunoffGeneration2D" });
        }

        public override IFogValidationResult Validate(IFogObject sender, string propertyName, object value,
            IFOGValuesDictionary additionalValues)
        {
            // A missing stored flag is treated as false.
            bool runoffGeneration2D = sender.GetNullableValue<bool>("RunoffGeneration2D") ?? false;
            // The object's ID is used as its current name unless the Name property itself is being
            // edited.
            string name = sender.ID;
            if (propertyName == "RunoffGeneration2D")
            {
                runoffGeneration2D = value.ToBoolean();
            }
            else if (propertyName == "Name")
            {
                name = (string)value;
            }

            // Example: flag true and name "Roof 1" gives a critical error, while "Roof_1" or a
            // null name passes.
            if (runoffGeneration2D && name != null && name.Any(char.IsWhiteSpace))
            {
                return new FOGValidationResult(Properties.Resources.ERROR_SITE_AREA_WITH_2D_RUNOFF_GENERATION_NAME_MUST_NOT_CONTAIN_SPACES,
                    false, FogValidationResultTypes.Critical, propertyName, value, sender);
            }
            return null;
        }
    }
}

/*
 * Warns when a manhole's NetworkType is being set to Sanitary while a storm or combined pipe is
 * associated with it. CollectAdditionalObjectsForValidation stores the associated pipes' types and
 * the manhole's stored type in the values dictionary. Validate then reads that pipe list to
 * decide.
 */
using System.Collections.Generic;
using System.Linq;

using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Validation;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Validation.Manholes
{
    internal class He7SanitaryManholeGetsNotSanitaryPipeConnectedValidator : FogSingleGroupValidator
    {
        private string PipeTypeFieldName { get; set; }
        private string ManholeTypeFieldName { get; set; }
        protected string ErrorMessage { get; set; }

        public He7SanitaryManholeGetsNotSanitaryPipeConnectedValidator(IFogProject project)
            : base(project)
        {
            PipeTypeFieldName = "Type";
            ManholeTypeFieldName = "NetworkType";
            ErrorMessage = Resources.NOT_SANITARY_PIPE_IS_CONNECTED_TO_SANITARY_MANHOLE;
        }

        protected override void Init()
        {
            base.Init();
            // Registers the check for the Manhole element's NetworkType field only.
            DeclareCanValidate("Manhole", new[] { "NetworkType" });
        }

        protected override IFOGValuesDictionary CollectAdditionalObjectsForValidation(IFogObject fogObject, string propertyName, object value, IFOGValuesDictionary baseAdditionalValues)
        {
            baseAdditionalValues = base.CollectAdditionalObjectsForValidation(fogObject, propertyName, value, baseAdditionalValues);

            // Keys already present are kept, so values the caller supplies win over those read
            // from the associations.
            if (!baseAdditionalValues.ContainsKey("Pipe." + PipeTypeFieldName))
            {
                List<HeSewerType?> pipeTypes = new List<HeSewerType?>();
                foreach (var pipe in fogObject.GetAssociatedObjects("Pipe"))
                {
                    // Null pipe types stay in the list, but they match neither Storm nor Combined
                    // and so never cause the warning.
                    pipeTypes.Add(pipe.GetNullableValue<HeSewerType>(PipeTypeFieldName));
                }

                baseAdditionalValues["Pipe." + PipeTypeFieldName] = pipeTypes;
            }
            if (!baseAdditionalValues.ContainsKey(ManholeTypeFieldName))
            {
                baseAdditionalValues[ManholeTypeFieldName] = fogObject.GetNullableValue<HeSewerType>(ManholeTypeFieldName);
            }
            return baseAdditionalValues;
        }

        public override IFogValidationResult Validate(IFogObject sender, string propertyName, object value, IFOGValuesDictionary additionalValues)
        {
            additionalValues = CollectAdditionalObjectsForValidation(sender, propertyName, value, additionalValues);
            if (additionalValues != null)
            {
                // Changes to any other property return no result.
                if (propertyName == ManholeTypeFieldName)
                {
                    // The new value being validated is tested, not the stored manhole type
                    // collected above.
                    HeSewerType? manholeType = FogValuesConverter.ToNullableType<HeSewerType>(value);
                    var pipeTypes = additionalValues.GetListStrict<HeSewerType?>("Pipe." + PipeTypeFieldName);
                    // Example: setting Sanitary with pipe types [Sanitary, null, Storm] warns,
                    // while [Sanitary, null] does not.
                    if ((manholeType == HeSewerType.Sanitary) && (pipeTypes.Any(t => t == HeSewerType.Storm || t == HeSewerType.Combined)))
                    {
                        return new FOGValidationResult(ErrorMessage, false, FogValidationResultTypes.Warning, propertyName, value, sender);
                    }
                }
            }
            // Null means there is nothing to report.
            return null;
        }
    }
}

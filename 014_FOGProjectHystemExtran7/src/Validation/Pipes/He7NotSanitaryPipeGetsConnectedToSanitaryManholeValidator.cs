/*
 * Flags a pipe whose type is set to anything other than sanitary while at least one of its
 * associated manholes is sanitary, and returns a critical result for it. Validate first runs
 * CollectAdditionalObjectsForValidation, which gathers the type of each associated manhole into
 * the shared values dictionary under the key "Manhole.NetworkType". It then compares the new pipe
 * type against that list. Init declares the check for the pipe's Type property only.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Validation;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.HystemExtran7.Validation.Pipes
{
    internal class He7NotSanitaryPipeGetsConnectedToSanitaryManholeValidator : FogSingleGroupValidator
    {
        public He7NotSanitaryPipeGetsConnectedToSanitaryManholeValidator(IFogProject project)
            : base(project)
        {
            PipeTypeFieldName = "Type";
            ManholeTypeFieldName = "NetworkType";
            ErrorMessage = Resources.NOT_SANITARY_PIPE_IS_CONNECTED_TO_SANITARY_MANHOLE;
        }

        private string PipeTypeFieldName { get; set; }

        private string ManholeTypeFieldName { get; set; }

        protected string ErrorMessage { get; set; }

        protected override void Init()
        {
            base.Init();
            DeclareCanValidate("Pipe", "Type");
        }

        protected override IFOGValuesDictionary CollectAdditionalObjectsForValidation(IFogObject fogObject,
            string propertyName, object value, IFOGValuesDictionary baseAdditionalValues)
        {
            baseAdditionalValues =
                base.CollectAdditionalObjectsForValidation(fogObject, propertyName, value, baseAdditionalValues);

            // The manhole list is gathered only when the dictionary does not already hold it, so
            // values supplied by the caller or an earlier step are reused. It holds one nullable
            // entry per associated manhole.
            if (!baseAdditionalValues.ContainsKey("Manhole." + ManholeTypeFieldName))
            {
                var manholes = new List<HeSewerType?>();
                foreach (IFogObject manhole in fogObject.GetAssociatedObjects("Manhole"))
                {
                    manholes.Add(manhole.GetNullableValue<HeSewerType>(ManholeTypeFieldName));
                }

                baseAdditionalValues["Manhole." + ManholeTypeFieldName] = manholes;
            }

            if (!baseAdditionalValues.ContainsKey(ManholeTypeFieldName))
            {
                baseAdditionalValues[PipeTypeFieldName] = fogObject.GetNullableValue<HeSewerType>(PipeTypeFieldName);
            }

            return baseAdditionalValues;
        }

        public override IFogValidationResult Validate(IFogObject sender, string propertyName, object value,
            IFOGValuesDictionary additionalValues)
        {
            additionalValues = CollectAdditionalObjectsForValidation(sender, propertyName, value, additionalValues);
            // A change to any property other than Type produces no result here.
            if (additionalValues == null || propertyName != PipeTypeFieldName)
            {
                return null;
            }

            HeSewerType? currentType = FogValuesConverter.ToNullableType<HeSewerType>(value);
            IList<HeSewerType?> manholesTypes =
                additionalValues.GetListStrict<HeSewerType?>("Manhole." + ManholeTypeFieldName);
            // A null pipe type is not checked. Example: a Storm pipe with manholes [Combined,
            // Sanitary] returns the critical result, while a Sanitary pipe, or a Storm pipe with
            // manholes [Storm, null], returns null.
            if (currentType != HeSewerType.Sanitary && currentType != null)
            {
                if (manholesTypes.Any(t => t == HeSewerType.Sanitary))
                {
                    return new FOGValidationResult(ErrorMessage, false, FogValidationResultTypes.Critical, propertyName,
                        value, sender);
                }
            }

            return null;
        }
    }
}

/*
 * Field checks for inlets: QmaxToSewer must not be negative, SurfaceArea must be above zero, and
 * InletID must not contain a space. Each failure is a warning, and any other field or a null
 * sender passes. Unlike the sibling validators, this one declares its fields and calls Init from
 * the constructor.
 */
using System;

using FOG.Interfaces;
using FOG.Project.Validation;
using FOG.Common;

namespace FOG.Project.HystemExtran7.Validation.Inlet
{
    /// <summary>
    /// Implements validations of the Inlet
    /// </summary>
    internal class InletValidator : FogObjectValidator
    {
        public InletValidator(IFogProject project)
            : base(project)
        {
            DeclareCanValidate("Inlets", "QmaxToSewer", "SurfaceArea", "InletID");
            Init();
        }

        public override IFogValidationResult Validate(FOG.Interfaces.IFogObject sender, string propertyName, object value,
                                                      IFOGValuesDictionary additionalValues)
        {
            if(sender == null)
                return null;

            if (propertyName == "QmaxToSewer")
            {
                // A value that cannot be converted falls back to 0.0 and passes. Example: -0.5
                // warns, 0 passes.
                if (FogValuesConverter.ToDouble(value, 0.0) < 0)
                {
                    return new FOGValidationResult(Properties.Resources.INFLOW_CAPACITY_MUST_BE_POSITIVE_OR_ZERO, false,
                        FogValidationResultTypes.Warning, propertyName, value, sender);
                }
            }
            else if (propertyName == "SurfaceArea")
            {
                // A value that cannot be converted falls back to 1.0 and passes, but 0 itself is
                // rejected.
                if (FogValuesConverter.ToDouble(value, 1.0) <= 0)
                {
                    return new FOGValidationResult(Properties.Resources.SURFACE_AREA_MUST_BE_POSITIVE, false,
                        FogValidationResultTypes.Warning, propertyName, value, sender);
                }                
            }
            else if (propertyName == "InletID")
            { 
                // Elementname of 2D-elements should not contain any white spaces, because of file names for 2D-results, that are getting problematic
                // for SYNEX based 2D-Engines
                if (value != null && ((string) value).Contains(" "))
                {
                    // A null InletID passes; only the ordinary space character is looked for.
                    return new FOGValidationResult(Properties.Resources.ERROR_NAME_OF_2D_COUPLING_ELEMENT_MUST_NOT_CONTAIN_SPACES, false,
                        FogValidationResultTypes.Warning, propertyName, value, sender);
                }                    
            }
            return null;
        }
    }
}

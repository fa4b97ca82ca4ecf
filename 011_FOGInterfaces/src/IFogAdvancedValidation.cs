/*
 * Validates one named value, with a dictionary of other values for context.
 */
namespace FOG.Interfaces
{
    public interface IFogAdvancedValidation
    {
        IFogValidationResult ValidateValue(string sName, object value, IFOGValuesDictionary additionalValues);
    }
}

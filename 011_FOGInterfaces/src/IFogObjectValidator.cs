/*
 * Validates one property value of an object, either alone or against supplied predefined values;
 * CanValidateElementField tells whether an element field is covered.
 */
using System;

namespace FOG.Interfaces
{
    public interface IFogObjectValidator
    {
        bool CanValidateElementField(string fogElementName, string fogFieldName);

        IFogValidationResult ValidateObject(IFogObject sender, string propertyName, Object value);

        IFogValidationResult ValidateWithPredefinedValues(IFogObject sender, string propertyName, Object value, IFOGValuesDictionary predefinedValues);
    }
}

/*
 * WPF binding rule that fails null, non-string and empty input with a localized message, while
 * whitespace-only text such as " " still passes.
 */
using System.Globalization;
using System.Windows.Controls;
using evdania.Hub.UI.Properties;

namespace evdania.Hub.UI.Util.ValidationRules;

internal class StringNotEmptyValidationRule : ValidationRule
{
    public override ValidationResult Validate(object value, CultureInfo cultureInfo)
    {
        if (value is string str && !string.IsNullOrEmpty(str))
        {
            return ValidationResult.ValidResult;
        }

        return new ValidationResult(false, Resources.ValidationRules_StringNotEmpty);
    }
}

/*
 * WPF binding rule that accepts only non-empty text that parses as a whole number, failing
 * anything else with a localized message.
 */
using System.Globalization;
using System.Windows.Controls;
using evdania.Hub.UI.Properties;

namespace evdania.Hub.UI.Util.ValidationRules;

internal class IntNotEmptyValidationRule : ValidationRule
{
    public override ValidationResult Validate(object value, CultureInfo cultureInfo)
    {
        // int.TryParse here uses the current culture rather than cultureInfo, and out-of-range
        // text such as "2147483648" fails.
        if (value is string str && !string.IsNullOrEmpty(str) && int.TryParse(str, out _))
        {
            return ValidationResult.ValidResult;
        }

        return new ValidationResult(false, Resources.ValidationRules_IntNotEmpty);
    }
}

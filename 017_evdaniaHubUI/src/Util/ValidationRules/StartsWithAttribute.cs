using System.ComponentModel.DataAnnotations;
using evdania.Hub.UI.Properties;

namespace evdania.Hub.UI.Util.ValidationRules;

/// <summary>
///     Validate the existens of a certain beginning of a string
///     For example the beginning: abc for the string abc-0000
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
public sealed class StartsWithAttribute : ValidationAttribute
{
    /// <summary>
    /// The prefix is fixed at declaration time; for example "abc" accepts "abc-0000" but rejects
    /// "xabc".
    /// </summary>
    public StartsWithAttribute(string beginning)
    {
        Beginning = beginning;
    }

    public string Beginning { get; }

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        // The comparison uses the current culture, not an ordinal compare. Null and non-string
        // values always fail. An empty Beginning lets every string pass.
        if (value is string str && str.StartsWith(Beginning))
        {
            return ValidationResult.Success;
        }

        return new ValidationResult(string.Format(Resources.StartsWithAttribute_IsValid_TextHasToStartWith, Beginning));
    }
}

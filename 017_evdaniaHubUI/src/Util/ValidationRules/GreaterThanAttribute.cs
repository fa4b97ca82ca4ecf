/*
 * Validates an annotated property or field by requiring its value to be strictly greater than an
 * integer threshold, failing null values and reporting the threshold in a localized message.
 */
using System.ComponentModel.DataAnnotations;
using evdania.Hub.UI.Properties;

namespace evdania.Hub.UI.Util.ValidationRules;

/// <summary>
///     Perform comparison of the validated input to <see cref="Threshold" />
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
public sealed class GreaterThanAttribute : ValidationAttribute
{
    public GreaterThanAttribute(int threshold)
    {
        Threshold = threshold;
    }


    public int Threshold { get; }

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        // The comparison is strict: with Threshold 0, a value of 0 fails and 1 passes.
        if (value is not null && ((IComparable)value).CompareTo(Threshold) > 0)
        {
            return ValidationResult.Success;
        }

        return new ValidationResult(string.Format(Resources.GreaterThanAttribute_IsValid_GreaterThanValRuleFailure,
            Threshold));
    }
}

using System.ComponentModel.DataAnnotations;
using evdania.Hub.UI.Properties;

namespace evdania.Hub.UI.Util.ValidationRules;

/// <summary>
///     Validates if a URI is valid with an absolute path
/// </summary>
public sealed class MustBeUriAttribute : ValidationAttribute
{
    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        // Relative addresses such as "folder/file" fail because only absolute URIs are accepted.
        // Null and non-string values also fail.
        if (value is string str && Uri.TryCreate(str, UriKind.Absolute, out _))
        {
            return ValidationResult.Success;
        }

        // The message shows the rejected value itself, which may be null.
        return new ValidationResult(string.Format(Resources.MustBeUriAttribute_ValidationFailed, value));
    }
}

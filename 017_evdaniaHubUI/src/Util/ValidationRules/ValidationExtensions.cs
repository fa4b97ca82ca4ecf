/*
 * Boolean helpers for validation checks: the nullable overload treats null as failing, and both
 * integer checks reject zero and negatives.
 */
namespace evdania.Hub.UI.Util.ValidationRules;

/// <summary>
///     Some additional validation extensions
/// </summary>
internal static class ValidationExtensions
{
    public static bool IsNotNullOrEmpty(this string s)
    {
        return !string.IsNullOrEmpty(s);
    }

    public static bool IsNotNullAndGreaterZero(this int? i)
    {
        return i.HasValue && i.GetValueOrDefault() > 0;
    }

    public static bool IsGreaterThanZero(this int i)
    {
        return i > 0;
    }
}
